/*
 * Exposes a COM-visible object that forwards each call to a WCF service channel, turning COM
 * variants such as DBNull or boxed arrays into object[] arguments and turning failures into
 * COMException. Set_Appserver must run first to open the channel. ProgramLogin records its input
 * so InicializaServer can rebuild the channel and log in again after a dropped connection. Methods
 * differ in recovery: some retry once after a CommunicationException or TimeoutException, some
 * return an error code, and the rest rethrow. Every method catches FaultException before
 * CommunicationException because it derives from it, so server-side faults are reported and do not
 * trigger a reconnect.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ServiceModel;

using KactusDiscovery;


namespace KnmMarcnBD
{
    /// <summary>
    /// The fixed Guid is the class ID and ProgId is the name late-binding clients create the object
    /// by. AutoDual generates a class interface that exposes the public members for both early and
    /// late binding.
    /// </summary>
    [Guid("0E24F580-4C9B-471D-A8DA-CD212460E3C9"), ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("KnmMarcnBD.KnmMarcn")]

    public class KnmMarcn : IKnmMarcn, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// Inactivity text appended after the exception type name when a failure is reported
        /// without a retry. For example, a TimeoutException in AS_GetParams becomes
        /// "System.TimeoutException" followed directly by this text.
        /// </summary>
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        /// <summary>
        /// Current service channel. It is null until Set_Appserver runs, so a call made earlier
        /// dereferences null inside its try block and surfaces through the general catch as a
        /// COMException.
        /// </summary>
        ServiceReference.IKnmMarcnWCF com;
        /// <summary>
        /// Last input passed to ProgramLogin, kept so InicializaServer can replay the login on a
        /// fresh channel.
        /// </summary>
        private object g_data_in;
        /// <summary>
        /// These two receive the outputs of the replayed login. Only g_Txterror is read, as the
        /// COMException message when the replay returns 1.
        /// </summary>
        private object g_data_out;
        private string g_Txterror;
        /// <summary>
        /// Endpoint arguments from the last Set_Appserver, handed unchanged to ServiceWrapper again
        /// on reconnect.
        /// </summary>
        private string g_servidor = null;
        private string g_puerto = null;

        /// <summary>
        /// Opens no channel; Set_Appserver must be called before any other member.
        /// </summary>
        public KnmMarcn()
        {
        }

        /// <summary>
        /// Rebuilds the channel from the last Set_Appserver values and replays the last
        /// ProgramLogin input. The retry paths call it before sending a request a second time. Only
        /// a login result of 1 counts as failure, and it is raised with the login's error text.
        /// </summary>
        private void InicializaServer()
        {
            // The channel is rebuilt before the login because the login has to travel on the new
            // channel. The old channel is closed or aborted by the Dispose call inside
            // Set_Appserver.
            this.Set_Appserver(g_servidor, g_puerto);
            // Any other result is accepted, and the caller then repeats its own request on the new
            // channel.
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
                throw new System.Runtime.InteropServices.COMException(g_Txterror);
        }

        #region Funciones Propias

        #region Metodo de Ayuda

        /// <summary>
        /// The values are kept so InicializaServer can open an equivalent channel after a failure.
        /// Each call closes the previous channel, as Dispose does, and replaces com with a new one.
        /// </summary>
        public void Set_Appserver(String valueA, String valueB)
        {
            g_servidor = valueA;
            g_puerto = valueB;
            // Dispose does not clear com; the next line replaces it.
            this.Dispose();
            // Dispose later casts this channel to IClientChannel to read its state and close it.
            com = new ServiceWrapper<ServiceReference.IKnmMarcnWCF>(valueA, valueB).Channel;
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Close on a Faulted channel throws, so a Faulted channel is aborted instead and any other
        /// state is closed normally. Set_Appserver calls this as well, so it runs on every
        /// reconfiguration and not only at release.
        /// </summary>
        public void Dispose()
        {
            if (this.com != null)
            {
                if (((IClientChannel)this.com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)this.com).Abort();
                }
                else
                {
                    ((IClientChannel)this.com).Close();
                }
            }
        }




        #endregion

		#region Métodos Base

		/// <summary>
		/// Forwards the Midas AS_ApplyUpdates call. A null result becomes DBNull.Value so COM
		/// callers receive a Null variant instead of an empty one. A CommunicationException or
		/// TimeoutException leads to one reconnect through InicializaServer and one repeat of the
		/// call.
		/// </summary>
		public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
		{
            try
            {
                object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (obj == null)
                {
                    return DBNull.Value;
                }
                return obj;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // The repeat runs inside a catch clause, so a second failure, or the COMException
                // from InicializaServer, propagates to the caller and is not handled by the
                // sibling catch clauses below.
                this.InicializaServer();
                object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (obj == null)
                {
                    return DBNull.Value;
                }
                return obj;
            }
            catch (System.TimeoutException toEx)
            {
                this.InicializaServer();
                object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (obj == null)
                {
                    return DBNull.Value;
                }
                return obj;
            }
            catch (Exception ex)
            {
                // Other exceptions get their runtime type name prefixed directly to the message,
                // for example "System.InvalidCastException" immediately followed by its text.
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}


		/// <summary>
		/// Normalizes COM inputs before the call. A null CommandText becomes "", and Params is
		/// always sent as object[]: DBNull becomes {""}, a single value such as 5 becomes {5}, and
		/// an existing object[] is passed as is.
		/// </summary>
		public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
		{
			if (CommandText == null)
			{   
				CommandText = "";
            }
			// DBNull is replaced first so that it is wrapped below as a single empty string rather
			// than as a DBNull element.
			if (Params is System.DBNull)
			{
				Params = "";
			}
            object[] Params2;
            if (Params is object[] && !(Params is System.DBNull))
                Params2 = (object[])Params;
            else
            {
                Params2 = new object[1];
                Params2[0] = Params;
            }
            try
            {
                object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params2, ref OwnerData);
                // On success the caller's Params is set to "". The array the service returns in
                // Params2 is not copied back.
                Params = "";
                return obj;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // This is the same single reconnect-and-repeat as in AS_ApplyUpdates, and a
                // TimeoutException below is handled the same way.
                this.InicializaServer();
                object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params2, ref OwnerData);
                Params = "";
                return obj;
            }
            catch (System.TimeoutException toEx)
            {
                this.InicializaServer();
                object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Params2, ref OwnerData);
                Params = "";
                return obj;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}


		public object AS_DataRequest(string ProviderName, object Data)
		{
            object[] Data2;
            // DBNull becomes {""}. Any other Data is cast to object[] before the try, so a
            // non-array value throws InvalidCastException directly instead of as a COMException.
            if (!(Data is System.DBNull))
                Data2 = (object[])Data;
            else
            {
                Data2 = new object[1];
                Data2[0] = "";
            }
            try
            {
                return com.AS_DataRequest(ProviderName, Data2);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // Only communication errors are repeated here. A timeout is reported with the
                // inactivity message and no reconnect.
                InicializaServer();
                return com.AS_DataRequest(ProviderName, Data2);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}

		/// <summary>
		/// Recovers like AS_DataRequest: one reconnect and repeat on a communication failure, and
		/// the inactivity message on a timeout.
		/// </summary>
		public object AS_GetProviderNames()
		{
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                this.InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}

		/// <summary>
		/// OwnerData is passed by ref straight through, so a value the service changes reaches the
		/// caller. Recovery is the same as in AS_DataRequest.
		/// </summary>
		public object AS_GetParams(string ProviderName, ref object OwnerData)
		{
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                this.InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}

		/// <summary>
		/// Forwards Row unchanged with no array conversion. Recovery is the same as in
		/// AS_DataRequest.
		/// </summary>
		public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
		{
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                this.InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}

		/// <summary>
		/// Never reconnects. A communication error is rethrown with its own message, and a timeout
		/// with the inactivity message. Params and OwnerData pass by ref straight through, so the
		/// service's changes reach the caller.
		/// </summary>
		public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
		{
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
		}

		#endregion

        #region Metodos Utilizados

        /// <summary>
        /// Besides forwarding the login, this is the source InicializaServer replays.
        /// InicializaServer treats a result of 1 as failure.
        /// </summary>
        public Int32 ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // Stored before the cast and the call, so the replay uses this input even when the
                // login itself fails.
                g_data_in = p_data_in;
                // The cast is inside the try, so a non-array input surfaces as a COMException
                // carrying only the cast error's message.
                object[] pDataIN = (Object[])p_data_in;
                Object[] out_pDataOUT;
                Int32 resu;
                resu = com.ProgramLogin(pDataIN, out out_pDataOUT, out p_txtError);
                // The returned object[] is boxed as object for COM callers.
                p_data_out = out_pDataOUT;
                return resu;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // A dropped connection or a timeout returns 1 with the error text instead of
                // throwing, so InicializaServer raises it as a failed login.
                p_data_out = 0;
                p_txtError = e.Message;
                return 1;
            }
            catch (System.TimeoutException toEx)
            {
                p_data_out = 0;
                p_txtError = toEx.Message;
                return 1;
            }
            catch (Exception ex)
            {
                // General exceptions here are wrapped with the message alone, without the type
                // name prefix the other methods add.
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
        }

        /// <summary>
        /// Never reconnects. Communication errors and timeouts both become a COMException whose
        /// text is the runtime type name followed directly by the inactivity message.
        /// </summary>
        public Int32 Generic(object pDataIN, out object pDataOUT)
        {
            Object[] pDataIN2;

            // DBNull becomes {""}. Any other value is cast to Object[] before the try, so a
            // non-array input throws InvalidCastException unwrapped.
            if (pDataIN is System.DBNull)
            {
                pDataIN2 = new object[1];
                pDataIN2[0] = "";
            }
            else
                pDataIN2 = (Object[])pDataIN;
            try
            {
                Object[] out_pDataOUT;
                Int32 resu;
                resu = com.Generic(pDataIN2, out out_pDataOUT);
                pDataOUT = out_pDataOUT;
                return resu;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + this.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// This method and the four that follow never reconnect, and they separate the type name
        /// from the text with two spaces. For example, a timeout yields "System.TimeoutException",
        /// two spaces, then the inactivity message.
        /// </summary>
        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                // A communication error or timeout raised here is not repeated, so pStCodProg is
                // sent at most once per call.
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // The cast is inside the try, so a non-array pArrPrograma surfaces as a
                // COMException prefixed with the cast exception's type name.
                object[] pArrPrograma2 = (Object[])pArrPrograma;


                object[] out_pDataOUT;
                com.BuscarPathProgramaArreglo(pArrPrograma2, pStParams, pStTipUsua, pStCodUsua, out out_pDataOUT);
                // The out array is boxed as object for COM callers.
                pDataOUT = out_pDataOUT;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        

        public Int32 GenerarRMT(object pDataIN)
        {
            try
            {
                object[] pDataIN2 = (Object[])pDataIN;
                // The service's int is returned unchanged.
                return com.GenerarRMT(pDataIN2);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] pDataIN2 = (Object[])pDataIN;

                // No result is returned; success is signalled only by the absence of a
                // COMException.
                com.AsignaEmpresa(pDataIN2);
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                throw new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + this.Message);
            }
            catch (System.TimeoutException toEx)
            {
                throw new System.Runtime.InteropServices.COMException(toEx.GetType().FullName + "  " + this.Message);
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Repeats once after a CommunicationException or TimeoutException, following a reconnect
        /// and fresh login through InicializaServer. Both the result and pStError come from
        /// whichever service call completes.
        /// </summary>
        public Int32 EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] pDataIN2 = (Object[])pDataIN;


                object[] out_pDataOUT;
                Int32 resu;
                resu = com.EjecutarSQL(pDataIN2, out out_pDataOUT, out pStError);
                pDataOUT = out_pDataOUT;
                return resu;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                InicializaServer();
                // The cast is repeated because pDataIN2 was declared inside the try block and is
                // out of scope in a catch clause.
                object[] pDataIN2 = (Object[])pDataIN;
                object[] out_pDataOUT;
                Int32 resu;
                resu = com.EjecutarSQL(pDataIN2, out out_pDataOUT, out pStError);
                pDataOUT = out_pDataOUT;
                return resu;
            }
            catch (System.TimeoutException toEx)
            {
                InicializaServer();
                object[] pDataIN2 = (Object[])pDataIN;
                object[] out_pDataOUT;
                Int32 resu;
                resu = com.EjecutarSQL(pDataIN2, out out_pDataOUT, out pStError);
                pDataOUT = out_pDataOUT;
                return resu;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Never reconnects. Unlike ProgramLogin, which returns 1, a communication error or timeout
        /// returns 0 with the exception text in pStError and the boxed integer 0 in pDataOut
        /// instead of an array.
        /// </summary>
        public Int32 Procesar(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pDataIn2 = (Object[])pDataIn;


                object[] out_pDataOut;
                Int32 resu;
                resu = com.Procesar(pDataIn2, out out_pDataOut, out pStError);
                pDataOut = out_pDataOut;
                return resu;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                // pDataOut must be assigned on this path because the out parameter was not set by
                // the failed service call.
                pDataOut = 0;
                pStError = e.Message;
                return 0;
            }
            catch (System.TimeoutException toEx)
            {
                pDataOut = 0;
                pStError = toEx.Message;
                return 0;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        /// <summary>
        /// Recovers like EjecutarSQL: one reconnect through InicializaServer, then one repeat, for
        /// both communication errors and timeouts.
        /// </summary>
        public Int32 Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] pDataIn2 = (Object[])pDataIn;


                object[] out_pDataOut;
                Int32 resu;
                resu = com.Progreso(pDataIn2, out out_pDataOut, out pStError);
                pDataOut = out_pDataOut;
                return resu;
            }
            catch (FaultException ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.Message);
            }
            catch (System.ServiceModel.CommunicationException e)
            {
                InicializaServer();
                // The cast is repeated for the same scoping reason as in EjecutarSQL. A second
                // failure propagates unwrapped because it is thrown from inside a catch clause.
                object[] pDataIn2 = (Object[])pDataIn;
                object[] out_pDataOut;
                Int32 resu;
                resu = com.Progreso(pDataIn2, out out_pDataOut, out pStError);
                pDataOut = out_pDataOut;
                return resu;
            }
            catch (System.TimeoutException toEx)
            {
                InicializaServer();
                object[] pDataIn2 = (Object[])pDataIn;
                object[] out_pDataOut;
                Int32 resu;
                resu = com.Progreso(pDataIn2, out out_pDataOut, out pStError);
                pDataOut = out_pDataOut;
                return resu;
            }
            catch (Exception ex)
            {
                throw new System.Runtime.InteropServices.COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        #endregion

        #endregion
	}
}
