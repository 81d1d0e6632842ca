/*
 * Runs a COM client from the command line against KnmMarcnBD.KnmMarcn, with host, port, user and
 * password taken from args[0] to args[3]. One COM object is cast to both IKnmMarcn and
 * Midas.IAppServer, so both sets of calls share one connection and one login. The order of calls
 * is fixed: Set_Appserver, then ProgramLogin, then the other members, each printing its result
 * through Texto. A rejected login stops the run early. The finally block disposes the object on
 * every path, including an exception or fewer than four arguments.
 */
using System;
using KnmMarcnBD;
using Microsoft.VisualBasic;

namespace Client
{
    /// <summary>
    /// Does a COM client's part: creates KnmMarcnBD.KnmMarcn by its ProgId and calls each member
    /// once. Arguments: host, port, user, password.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Interaction.CreateObject finds the class by its registered ProgId, so the program
            // depends on COM registration rather than on a direct reference to KnmMarcn.
            object objeto = Interaction.CreateObject("KnmMarcnBD.KnmMarcn");
            IKnmMarcn knm = (IKnmMarcn)objeto;
            Midas.IAppServer midas = (Midas.IAppServer)objeto;
            try
            {
                // Set_Appserver is called before any other member here, so that the login and
                // every later call reach this host and port.
                knm.Set_Appserver(args[0], args[1]);
                object salida;
                string error;
                // A result of 1 is read as a rejection whose reason is in error, and the run ends
                // there. The return still passes through the finally block, so the object is
                // disposed.
                if (knm.ProgramLogin(new object[] { args[2], args[3] }, out salida, out error) == 1)
                {
                    Console.WriteLine("ProgramLogin: 1, " + error);
                    return;
                }
                Console.WriteLine("ProgramLogin: 0, " + Texto(salida));
                Console.WriteLine("Generic: " + knm.Generic(new object[] { "A", 1 }, out salida) + ", " + Texto(salida));
                Console.WriteLine("BuscarFechaServidor: " + knm.BuscarFechaServidor());
                knm.ActualizarSalidas("PRG01");
                Console.WriteLine("ActualizarSalidas: hecho");
                knm.BuscarPathProgramaArreglo(new object[] { "PRG01", "PRG02" }, "/p", "A", args[2], out salida);
                Console.WriteLine("BuscarPathProgramaArreglo: " + Texto(salida));
                Console.WriteLine("GenerarRMT: " + knm.GenerarRMT(new object[] { "RMT", 2026, 12 }));
                knm.AsignaEmpresa(new object[] { "EMP01" });
                Console.WriteLine("AsignaEmpresa: hecho");
                Console.WriteLine("EjecutarSQL: " + knm.EjecutarSQL(new object[] { "SELECT 1" }, out salida, out error) + ", " + Texto(salida));
                Console.WriteLine("Procesar: " + knm.Procesar(new object[] { "P1", 10 }, out salida, out error) + ", " + Texto(salida));
                Console.WriteLine("Progreso: " + knm.Progreso(new object[] { "P1" }, out salida, out error) + ", " + Texto(salida));

                object propietario = "cliente";
                object parametros = "id=7";
                int errores, registros;
                // A MaxErrors of -1 is passed through unchanged. propietario is passed by ref, so
                // later calls see whatever this call leaves in it.
                Console.WriteLine("AS_ApplyUpdates: " + Texto(midas.AS_ApplyUpdates("dspEmpleados", "paquete-1", -1, out errores, ref propietario)) + ", errores " + errores);
                // The interop signature takes Params as a plain object by ref, so the string
                // "id=7" is passed as it is. The command text is null.
                object paquete = midas.AS_GetRecords("dspEmpleados", -1, out registros, 0, null, ref parametros, ref propietario);
                Console.WriteLine("AS_GetRecords: " + Texto(paquete) + ", registros " + registros);
                Console.WriteLine("AS_GetProviderNames: " + Texto(midas.AS_GetProviderNames()));
                // parametros is set to "id=7" again because AS_GetRecords received it by ref and
                // may have replaced it.
                parametros = "id=7";
                midas.AS_Execute("dspEmpleados", "UPDATE", ref parametros, ref propietario);
                Console.WriteLine("AS_Execute: hecho");
                Console.WriteLine("AS_GetParams: " + Texto(midas.AS_GetParams("dspEmpleados", ref propietario)));
                Console.WriteLine("AS_DataRequest: " + Texto(midas.AS_DataRequest("dspEmpleados", new object[] { "a", "b", "c" })));
                Console.WriteLine("AS_RowRequest: " + Texto(midas.AS_RowRequest("dspEmpleados", "fila-3", 1, ref propietario)));
            }
            finally
            {
                ((IDisposable)objeto).Dispose();
            }
        }

        /// <summary>
        /// Formats arrays recursively, with nested arrays in brackets. For example, { "A", 1 }
        /// prints as "[A, 1]" and { "a", new object[] { 1, 2 } } prints as "[a, [1, 2]]". A null
        /// value prints as an empty string, which is what Convert.ToString gives for a null object.
        /// </summary>
        private static string Texto(object valor)
        {
            object[] arreglo = valor as object[];
            return arreglo == null ? Convert.ToString(valor) : "[" + string.Join(", ", Array.ConvertAll(arreglo, Texto)) + "]";
        }
    }
}
