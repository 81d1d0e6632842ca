/*
 * Holds one xUnit test for each member of KnmMarcn, run against the in-process ServidorAplicacion
 * that Prueba opens. Because that server echoes or counts its input, each expected value can be
 * worked out from the arguments of the call. Each test gets its client from Cliente, which
 * connects and logs in as "ana" unless it is given null. Tests then check returned values and the
 * lines the server printed, read back with Impreso. Some tests call Caida or CaidaSinServidor
 * between calls, to require that KnmMarcn logs in again with the last login it saw and repeats the
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Xunit;

namespace KnmMarcnBD.Tests
{
    /// <summary>
    /// One test a job of KnmMarcn, against the stand-in server.
    /// </summary>
    public class KnmMarcnPruebas : Prueba
    {
        [Fact]
        public async Task Set_Appserver_ConectaConElServidor()
        {
            // Cliente(null) connects without logging in, so the next line calls Set_Appserver a
            // second time on an object that already holds a channel.
            KnmMarcn knm = Cliente(null);
            knm.Set_Appserver("localhost", puerto.ToString());
            object salida;
            string error;
            // The host waits on the first channel unless the second Set_Appserver closed it.
            Task<int> login = Task.Run(() => knm.ProgramLogin(new object[] { "ana", "clave" }, out salida, out error));
            // Task.WhenAny returns whichever task finishes first, so a login that hangs fails the
            // test after 10 seconds instead of blocking the run.
            Assert.Same(login, await Task.WhenAny(login, Task.Delay(10000)));
            // Only one line is printed: Cliente(null) sent no login, and Set_Appserver by itself
            // prints nothing on the server.
            Assert.Equal(new[] { "ProgramLogin([\"ana\", \"clave\"])" }, Impreso());
        }

        [Fact]
        public void ProgramLogin_DevuelveLaEntradaOElMotivoDelRechazo()
        {
            KnmMarcn knm = Cliente(null);
            object salida;
            string error;
            // For an empty user the server returns 1, "Falta el usuario" and an empty array. The
            // test requires KnmMarcn to pass all three through unchanged, and the next call shows
            // that the same object can still log in afterwards.
            Assert.Equal(1, knm.ProgramLogin(new object[] { "", "clave" }, out salida, out error));
            Assert.Equal("Falta el usuario", error);
            Assert.Equal(new object[0], salida);
            Assert.Equal(0, knm.ProgramLogin(new object[] { "ana", "clave" }, out salida, out error));
            Assert.Equal(new object[] { "ana", "clave" }, salida);
        }

        [Fact]
        public void Generic_DevuelveLaRespuestaDelServidor()
        {
            object salida;
            // The server's Generic echoes its input and returns its length, so two elements give
            // 2.
            Assert.Equal(2, Cliente().Generic(new object[] { "consulta", 5 }, out salida));
            Assert.Equal(new object[] { "consulta", 5 }, salida);
        }

        [Fact]
        public void BuscarFechaServidor_DevuelveLaFechaDelServidor()
        {
            DateTime fecha = Cliente().BuscarFechaServidor();
            // The server runs in the same process and uses the same clock, so its time must fall
            // within the last minute.
            Assert.InRange(fecha, DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void ActualizarSalidas_LlegaAlServidor()
        {
            Cliente().ActualizarSalidas("PRG01");
            // Contains is used rather than Equal because Impreso also holds the ProgramLogin line
            // written by Cliente.
            Assert.Contains("ActualizarSalidas(\"PRG01\")", Impreso());
        }

        [Fact]
        public void BuscarPathProgramaArreglo_DevuelveUnaRutaPorPrograma()
        {
            object salida;
            Cliente().BuscarPathProgramaArreglo(new object[] { "PRG01", "PRG02" }, "/p", "A", "ana", out salida);
            // The server builds each path from the program name, a space and pStParams, so "PRG01"
            // becomes "PRG01 /p".
            Assert.Equal(new object[] { "PRG01 /p", "PRG02 /p" }, salida);
        }

        [Fact]
        public void GenerarRMT_DevuelveLaRespuestaDelServidor()
        {
            // Three input elements give a count of 3.
            Assert.Equal(3, Cliente().GenerarRMT(new object[] { "RMT", 2026, 12 }));
        }

        [Fact]
        public void AsignaEmpresa_LlegaAlServidor()
        {
            Cliente().AsignaEmpresa(new object[] { "EMP01" });
            Assert.Contains("AsignaEmpresa([\"EMP01\"])", Impreso());
        }

        [Fact]
        public void EjecutarSQL_SobreviveAUnaCaida()
        {
            KnmMarcn knm = Cliente();
            // Caida restarts the host on the same port and clears the printed lines. This ends
            // knm's session, and the new session starts without a login.
            Caida();
            object salida;
            string error;
            // For the call to return 1 (one input element), KnmMarcn must log in again with
            // "ana"/"clave" and repeat the call. The two printed lines show this happening in that
            // order.
            Assert.Equal(1, knm.EjecutarSQL(new object[] { "SELECT 1" }, out salida, out error));
            Assert.Equal(new object[] { "SELECT 1" }, salida);
            Assert.Equal(new[] { "ProgramLogin([\"ana\", \"clave\"])", "EjecutarSQL([\"SELECT 1\"])" }, Impreso());
        }

        [Fact]
        public void Procesar_DevuelveLaRespuestaDelServidor()
        {
            object salida;
            string error;
            Assert.Equal(2, Cliente().Procesar(new object[] { "P1", 10 }, out salida, out error));
            Assert.Equal(new object[] { "P1", 10 }, salida);
            Assert.Equal("", error);
        }

        [Fact]
        public void Progreso_SobreviveAUnaCaida()
        {
            KnmMarcn knm = Cliente();
            Caida();
            object salida;
            string error;
            Assert.Equal(1, knm.Progreso(new object[] { "P1" }, out salida, out error));
            Assert.Equal(new object[] { "P1" }, salida);
            Assert.Equal(new[] { "ProgramLogin([\"ana\", \"clave\"])", "Progreso([\"P1\"])" }, Impreso());
        }

        [Fact]
        public void AS_GetRecords_DevuelveElPaqueteDelProveedor()
        {
            KnmMarcn knm = Cliente();
            object propietario = "cliente";
            object parametros = "id=7";
            int errores, registros;
            knm.AS_ApplyUpdates("dspEmpleados", "paquete-1", -1, out errores, ref propietario);
            // The package stored by AS_ApplyUpdates in this session is returned, and the record
            // count is 1 because a package exists.
            Assert.Equal("paquete-1", knm.AS_GetRecords("dspEmpleados", -1, out registros, 0, "SELECT", ref parametros, ref propietario));
            Assert.Equal(1, registros);
            // The printed ["id=7"] shows that KnmMarcn sent the string wrapped in a one-element
            // array. The test also requires the ref argument to come back as "".
            Assert.Equal("", parametros);
            Assert.Contains("AS_GetRecords(\"dspEmpleados\", -1, 0, \"SELECT\", [\"id=7\"], \"cliente\")", Impreso());
        }

        [Fact]
        public void AS_ApplyUpdates_DevuelveDBNullSinErrores()
        {
            object propietario = "cliente";
            int errores;
            // The server returns null, and the test requires KnmMarcn to give DBNull.Value to the
            // caller instead. OwnerData comes back unchanged.
            Assert.Equal(DBNull.Value, Cliente().AS_ApplyUpdates("dspEmpleados", "paquete-1", -1, out errores, ref propietario));
            Assert.Equal(0, errores);
            Assert.Equal("cliente", propietario);
        }

        [Fact]
        public void AS_GetProviderNamesYAS_GetParams_LeenLoGuardado()
        {
            KnmMarcn knm = Cliente();
            object propietario = "cliente";
            int errores;
            knm.AS_ApplyUpdates("dspA", "paquete-a", -1, out errores, ref propietario);
            knm.AS_ApplyUpdates("dspB", "paquete-b", -1, out errores, ref propietario);
            // The server joins its stored provider names with ";". AS_GetParams gives null because
            // only AS_Execute stores parameters.
            Assert.Equal("dspA;dspB", knm.AS_GetProviderNames());
            Assert.Null(knm.AS_GetParams("dspA", ref propietario));
        }

        [Fact]
        public void AS_DataRequestYAS_RowRequest_DevuelvenLaRespuestaDelServidor()
        {
            KnmMarcn knm = Cliente();
            object propietario = "cliente";
            // AS_DataRequest returns the length of Data, here 3, and AS_RowRequest echoes the row.
            Assert.Equal(3, knm.AS_DataRequest("dspEmpleados", new object[] { "a", "b", "c" }));
            Assert.Equal("fila-3", knm.AS_RowRequest("dspEmpleados", "fila-3", 1, ref propietario));
        }

        [Fact]
        public void AS_Execute_GuardaLosParametrosDelProveedor()
        {
            KnmMarcn knm = Cliente();
            object parametros = "id=7";
            object propietario = "cliente";
            knm.AS_Execute("dspEmpleados", "UPDATE", ref parametros, ref propietario);
            // AS_Execute stores the parameters under the provider name, and AS_GetParams reads
            // them back within the same session.
            Assert.Equal("id=7", knm.AS_GetParams("dspEmpleados", ref propietario));
        }

        [Fact]
        public void InicializaServer_RepiteElUltimoLoginYSuRechazo()
        {
            KnmMarcn knm = Cliente();
            object salida;
            string error;
            // After this login as "luis", the first line printed after the drop shows that the
            // repeated login uses the last credentials given, not the "ana" login from Cliente.
            knm.ProgramLogin(new object[] { "luis", "otra" }, out salida, out error);
            Caida();
            knm.EjecutarSQL(new object[] { "SELECT 1" }, out salida, out error);
            Assert.Equal("ProgramLogin([\"luis\", \"otra\"])", Impreso()[0]);

            // A rejected login is also the one repeated. After the next drop, the repeated login
            // fails, and EjecutarSQL throws a COMException carrying the server's reason.
            Assert.Equal(1, knm.ProgramLogin(new object[] { "", "clave" }, out salida, out error));
            Caida();
            COMException ex = Assert.Throws<COMException>(() => knm.EjecutarSQL(new object[] { "SELECT 1" }, out salida, out error));
            Assert.Equal("Falta el usuario", ex.Message);

            knm.ProgramLogin(new object[] { "ana", "clave" }, out salida, out error);
            // CaidaSinServidor leaves a listener that closes the next connection at once, so the
            // repeated login gets no answer and the call throws.
            CaidaSinServidor();
            Assert.Throws<COMException>(() => knm.EjecutarSQL(new object[] { "SELECT 1" }, out salida, out error));
        }

        [Fact]
        public void Dispose_CierraElCanal()
        {
            KnmMarcn knm = Cliente();
            // After Dispose, a call throws a COMException whose message begins with the type name
            // of ObjectDisposedException.
            knm.Dispose();
            object salida;
            COMException ex = Assert.Throws<COMException>(() => knm.Generic(new object[] { "x" }, out salida));
            Assert.StartsWith("System.ObjectDisposedException", ex.Message);
        }
    }
}
