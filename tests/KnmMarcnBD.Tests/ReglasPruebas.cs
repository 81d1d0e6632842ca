/*
 * Checks the rules that apply to every member of KnmMarcn by driving the members through the
 * Llamadas table, keyed by operation name. It covers calls made without a login, DBNull, null and
 * non-array inputs, and behaviour after Caida drops the connection. After a drop, only
 * AS_ApplyUpdates and AS_GetRecords must log in again and repeat the call; the other members must
 * report an error without sending anything. Expected values come from what ServidorAplicacion
 * prints or echoes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

namespace KnmMarcnBD.Tests
{
    /// <summary>
    /// The login, input and dropped-connection rules that the comments of KnmMarcn state.
    /// </summary>
    public class ReglasPruebas : Prueba
    {
        /// <summary>
        /// These are static fields because the lambdas in the static Llamadas table need variables
        /// to pass as out and ref arguments. They are shared by all tests, so a value left by one
        /// call is what the next call sends.
        /// </summary>
        private static object salida;
        private static string error;
        private static int numero;
        private static object propietario = "cliente";
        private static object parametros = "id=7";

        /// <summary>
        /// One call of each member but ProgramLogin, by the operation's name.
        /// </summary>
        private static readonly Dictionary<string, Action<KnmMarcn>> Llamadas = new Dictionary<string, Action<KnmMarcn>>
        {
            { "Generic", k => k.Generic(new object[] { "x" }, out salida) },
            { "BuscarFechaServidor", k => k.BuscarFechaServidor() },
            { "ActualizarSalidas", k => k.ActualizarSalidas("PRG01") },
            { "BuscarPathProgramaArreglo", k => k.BuscarPathProgramaArreglo(new object[] { "PRG01" }, "", "A", "ana", out salida) },
            { "GenerarRMT", k => k.GenerarRMT(new object[] { "x" }) },
            { "AsignaEmpresa", k => k.AsignaEmpresa(new object[] { "EMP01" }) },
            { "EjecutarSQL", k => k.EjecutarSQL(new object[] { "x" }, out salida, out error) },
            { "Procesar", k => k.Procesar(new object[] { "x" }, out salida, out error) },
            { "Progreso", k => k.Progreso(new object[] { "x" }, out salida, out error) },
            { "AS_ApplyUpdates", k => k.AS_ApplyUpdates("dsp", "p", -1, out numero, ref propietario) },
            { "AS_GetRecords", k => k.AS_GetRecords("dsp", -1, out numero, 0, "", ref parametros, ref propietario) },
            { "AS_DataRequest", k => k.AS_DataRequest("dsp", new object[] { "x" }) },
            { "AS_GetProviderNames", k => k.AS_GetProviderNames() },
            { "AS_GetParams", k => k.AS_GetParams("dsp", ref propietario) },
            { "AS_RowRequest", k => k.AS_RowRequest("dsp", "fila", 1, ref propietario) },
            { "AS_Execute", k => k.AS_Execute("dsp", "", ref parametros, ref propietario) },
        };

        [Fact]
        public void SinLogin_CadaMiembroDevuelveElMensajeDelServidorSinReintentar()
        {
            // Cliente(null) gives a connected client that has not logged in, so the server rejects
            // every operation.
            KnmMarcn knm = Cliente(null);
            foreach (Action<KnmMarcn> llamada in Llamadas.Values)
            {
                // The server's FaultException text must reach the caller unchanged inside a
                // COMException.
                COMException ex = Assert.Throws<COMException>(() => llamada(knm));
                Assert.Equal("No ha iniciado sesión: llame primero a ProgramLogin", ex.Message);
            }
            // The name before "(" on each printed line is compared with the table's keys in their
            // enumeration order. This means each member reached the server once, with no retry or
            // automatic login in between.
            Assert.Equal(Llamadas.Keys, Impreso().Select(l => l.Substring(0, l.IndexOf('('))));
        }

        [Fact]
        public void Entradas_DBNullYNuloSeEnvianVacios()
        {
            KnmMarcn knm = Cliente();
            // DBNull input is sent as [""], so the server counts 1 element and echoes [""].
            Assert.Equal(1, knm.Generic(DBNull.Value, out salida));
            Assert.Equal(new object[] { "" }, salida);
            Assert.Equal(1, knm.AS_DataRequest("dsp", DBNull.Value));
            object vacio = DBNull.Value;
            // A ref Params holding DBNull is sent as [""], and a null CommandText is printed as
            // "", which shows it was sent as an empty string. The ref argument comes back as "".
            knm.AS_GetRecords("dsp", -1, out numero, 0, null, ref vacio, ref propietario);
            Assert.Equal("", vacio);
            Assert.Contains("AS_GetRecords(\"dsp\", -1, 0, \"\", [\"\"], \"cliente\")", Impreso());
        }

        [Fact]
        public void Entradas_QueNoSonArreglo()
        {
            KnmMarcn knm = Cliente();
            // Generic and AS_DataRequest let the InvalidCastException from a non-array input reach
            // the caller as it is. EjecutarSQL instead wraps it in a COMException whose message
            // begins with the exception's type name.
            Assert.Throws<InvalidCastException>(() => knm.Generic("x", out salida));
            Assert.Throws<InvalidCastException>(() => knm.AS_DataRequest("dsp", "x"));
            COMException ex = Assert.Throws<COMException>(() => knm.EjecutarSQL("x", out salida, out error));
            Assert.StartsWith("System.InvalidCastException", ex.Message);
        }

        [Fact]
        public void TrasCaida_AS_ApplyUpdatesYAS_GetRecordsReintentan()
        {
            // These are two separate sessions, one for "ana" and one for "luis", and one Caida
            // drops both.
            KnmMarcn actualiza = Cliente(), lee = Cliente("luis");
            Caida();
            object enviados = "id=7";
            Assert.Equal(DBNull.Value, actualiza.AS_ApplyUpdates("dsp", "paquete-1", -1, out numero, ref propietario));
            // The result is null because packages are kept per session, and the new session for
            // "luis" has stored none.
            Assert.Null(lee.AS_GetRecords("dsp", -1, out numero, 0, "SELECT", ref enviados, ref propietario));
            Assert.Equal("", enviados);
            // Each client logs in again with its own user immediately before repeating its call.
            Assert.Equal(new[]
            {
                "ProgramLogin([\"ana\", \"clave\"])", "AS_ApplyUpdates(\"dsp\", \"paquete-1\", -1, \"cliente\")",
                "ProgramLogin([\"luis\", \"clave\"])", "AS_GetRecords(\"dsp\", -1, 0, \"SELECT\", [\"id=7\"], \"cliente\")"
            }, Impreso());
        }

        [Fact]
        public void TrasCaida_LosDemasMiembrosInformanSinReintentar()
        {
            // The expected message is "System.TimeoutException", followed by two spaces for the
            // members in conEspacios only, followed by Mensaje.
            string[] sinEspacios = { "Generic", "AS_DataRequest", "AS_GetProviderNames", "AS_GetParams", "AS_RowRequest", "AS_Execute" };
            string[] conEspacios = { "BuscarFechaServidor", "ActualizarSalidas", "BuscarPathProgramaArreglo", "GenerarRMT", "AsignaEmpresa" };
            foreach (string miembro in sinEspacios.Concat(conEspacios))
            {
                KnmMarcn knm = Cliente();
                // Each member gets a fresh client and a fresh drop, so a retry by one member
                // cannot affect the next.
                Caida();
                COMException ex = Assert.Throws<COMException>(() => Llamadas[miembro](knm));
                Assert.Equal("System.TimeoutException" + (conEspacios.Contains(miembro) ? "  " : "") + Mensaje, ex.Message);
            }
            KnmMarcn login = Cliente(), procesa = Cliente();
            Caida();
            // After a drop, ProgramLogin returns 1 with an out value of 0 and a non-empty error,
            // while Procesar returns 0, also with 0 and an error.
            Assert.Equal(1, login.ProgramLogin(new object[] { "ana", "clave" }, out salida, out error));
            Assert.Equal(0, salida);
            Assert.NotEmpty(error);
            Assert.Equal(0, procesa.Procesar(new object[] { "x" }, out salida, out error));
            Assert.Equal(0, salida);
            Assert.NotEmpty(error);
            // Caida cleared the printed lines, so an empty list shows that neither call reached
            // the restarted host.
            Assert.Empty(Impreso());
        }
    }
}
