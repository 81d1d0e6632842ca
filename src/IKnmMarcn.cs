/*
 * Declares the COM-visible contract for the service proxy: Set_Appserver names the endpoint, then
 * the login and remaining operations are called. Arrays cross the boundary typed as object so COM
 * callers can pass variants, and Int32 results plus out strings carry status and error text.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace KnmMarcnBD
{
    /// <summary>
    /// The fixed Guid is the interface ID that COM clients bind to. Changing it, or the order of
    /// members, alters what already-compiled early-bound clients expect.
    /// </summary>
    [Guid("EE154B6D-9464-47EA-96CE-73F020BDE659"), ComVisible(true)]
    public interface IKnmMarcn
    {
        #region Funciones Propias

        #region Metodo de Ayuda

        void Set_Appserver(String valueA, String valueB);
        

        #endregion

        #region Metodos Utilizados

        Int32 ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        Int32 Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        Int32 GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        Int32 EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        Int32 Procesar(object pDataIn, out object pDataOut, out string pStError);
        Int32 Progreso(object pDataIn, out object pDataOut, out string pStError);

        #endregion

        #endregion

    }
}
