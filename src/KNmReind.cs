/*
 * Exposes a COM-visible class that forwards every IAppServer and IKNmReind call to a session-based
 * WCF channel and converts failures into COMException for the COM caller. Set_Appserver must run
 * first to create the channel, and ProgramLogin stores its input so InicializaServer can later
 * rebuild the channel and log in again. On a CommunicationException, AS_ApplyUpdates,
 * AS_GetRecords, AS_DataRequest, AS_GetProviderNames, AS_GetParams, AS_RowRequest, EjecutarSQL and
 * Progreso call InicializaServer and resend the call once; AS_GetRecords and Progreso do the same
 * on a TimeoutException. ProgramLogin and Procesar instead return 0 with the number 0 as output
 * plus the error text, and the other methods throw. FaultException messages pass through as they
 * are, while most other errors are prefixed with the exception's full type name.
 */
namespace KNmReindBD
{
    using System;
    
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using Midas;

    /// <summary>
    /// AutoDual gives COM clients a dual interface generated from this class's own public members.
    /// ProgId lets them create it by the name "KNmReindBD.KNmReind".
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9BD5E1C8-077B-44C6-A2AE-0C51981F88E2")]
    [ProgId("KNmReindBD.KNmReind")]
    public class KNmReind : IKNmReind, Midas.IAppServer, IDisposable
    {


        /// <summary>
        /// Current session channel. It stays null until Set_Appserver runs, so any earlier call
        /// fails with a NullReferenceException, which the general catch clauses turn into a
        /// COMException.
        /// </summary>
        private ServiceReference.IKNmReindWCF com;

        /// <summary>
        /// Text appended to the exception type name when a call fails on a timeout or on a
        /// connection failure that is not retried. For example, "System.TimeoutException" + this
        /// text, with no separator in some methods and two spaces in others.
        /// </summary>
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        /// <summary>
        /// Login input and output from the last ProgramLogin, kept so that InicializaServer can
        /// replay the login. g_data_in is null until ProgramLogin has been called once.
        /// </summary>
        object g_data_in;
        object g_data_out;
        string g_Txterror;

        /// <summary>
        /// The two values last passed to Set_Appserver, reused by InicializaServer to build a
        /// replacement channel with the same settings.
        /// </summary>
        string g_valueA;
        string g_valueB;

        /// <summary>
        /// Constructor de la Clase.
        /// </summary>
        public KNmReind()
        {
           
            
        }
        /// <summary>
        /// Recovery step used by the retrying catch clauses. The channel must be rebuilt before the
        /// login is replayed, because the new session starts without one. Only the login is
        /// replayed here; AsignaEmpresa is not called again.
        /// </summary>
        private void InicializaServer()
        {
            
            // Aborts the current channel, which may be faulted, and creates a fresh one from the
            // saved values.
            Set_Appserver(g_valueA, g_valueB);
			// A result of 1 is a failed login. After a connection failure ProgramLogin returns 0
			// with the number 0 in place of the data, and that fails the retry too.
			if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1 || g_data_out is int)
			{ 
                 // The message is g_Txterror, which holds the service's error text or, after a
                 // connection failure, the exception message set by ProgramLogin. This is thrown
                 // from inside the caller's catch clause, so the original call is not resent.
                 System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(g_Txterror);
                 throw nError;              
			}           
                        
        }
        /// <summary>
        /// Replaces the channel and aborts the old one. The service contract requires a
        /// session, so server-side state tied to the old session, such as the login or the chosen
        /// company, does not carry over to the new channel.
        /// </summary>
        public void Set_Appserver(string valueA, string valueB)
        {
            
            // The values are saved before the channel is built, so InicializaServer reuses them
            // even if building the channel throws.
            g_valueA = valueA;
            g_valueB = valueB;
            // The old channel is aborted rather than closed because it may be faulted, and Close
            // on a faulted channel throws.
            if (com != null)
            {
                ((IClientChannel)com).Abort();
            }
            // The channel comes from a wrapper built from the two values. The casts to
            // IClientChannel in this class depend on that channel also implementing
            // IClientChannel.
            com = new KactusDiscovery.ServiceWrapper<KNmReindBD.ServiceReference.IKNmReindWCF>(valueA, valueB).Channel;

        }
        private void OnChannelFaulted(object sender, EventArgs e)
        {
            
        }

        #region Members of IAppServer

        /// <summary>
        /// Sends a delta of changes to the named provider. Connection failures are retried once
        /// after reconnecting, while timeouts are not retried.
        /// </summary>
        public object AS_ApplyUpdates(string ProviderName, object Delta,
                                      int MaxErrors, out int ErrorCount,
                                      ref object OwnerData)

        {
            try
            {
                object retorno;
                // A null result from the service is replaced by DBNull.Value, which reaches COM
                // clients as a Null variant rather than as an empty object.
                retorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                if (retorno == null)
                {
                    return System.DBNull.Value;
                }
                else
                {
                    return retorno;
                }
            }
           
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {
                // Rebuilds the channel and logs in again before the delta is resent once. If this
                // second attempt fails, the sibling catch clauses do not handle it, so the raw
                // exception reaches the COM caller instead of a COMException.
                InicializaServer();               

                    object retorno;
                    retorno = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);

                    if (retorno == null)
                    {
                        return System.DBNull.Value;
                    }
                    else
                    {
                        return retorno;
                    }
             
               
            }
            catch (TimeoutException exepcionGenerada)
            {
                // The server may already have applied the delta, so it is not sent again.
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                // Any other error, including an InvalidCastException or a NullReferenceException
                // when no channel exists yet, is rethrown with its type name in front of the
                // message.
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }

        }

     
        /// <summary>
        /// Fetches records from a provider. The COM arguments are normalized first, because the WCF
        /// contract takes Params as object[].
        /// </summary>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut,
                                    int Options, string CommandText, ref object Params,
                                    ref object OwnerData)
        {
            // A null CommandText is sent as an empty string.
            if (CommandText == null)
            {
                CommandText = "";
            }

            // A DBNull Params becomes "", and the next step wraps it into [""].
            if (Params is System.DBNull)
            {
                Params = "";
            }

            object[] myParams;
            // An array is passed through as it is. Any other value is wrapped into a one-element
            // array, so Params = 5 becomes [5].
            if ((Params is object[]) && !(Params is System.DBNull))
            {
                myParams = (object[])Params;
            }
            else
            {
                myParams = new object[1];
                myParams[0] = Params;
            }

            try
            {
                object retorno;
                retorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref myParams, ref OwnerData);

                // Params is reset to "" after the call. Whatever the service returns in myParams
                // through ref is not copied back into Params.
                Params = "";

                return retorno;
            }         
                       
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {
                // Retry after a connection failure reuses the already normalized myParams, which
                // may have been changed by the failed first call.
                InicializaServer();
                object retorno;
                retorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref myParams, ref OwnerData);
                Params = "";

                return retorno;
               
            }
            catch (TimeoutException)
            {
                // Unlike AS_ApplyUpdates, a timeout here also rebuilds the channel and resends the
                // request once.
                InicializaServer();
                object retorno;
                retorno = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref myParams, ref OwnerData);
                Params = "";

                return retorno;
                
            
            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }
             


        }
        
      
        /// <summary>
        /// Sends a custom request to a provider. DBNull is sent as [""], and any other value must
        /// already be an object array.
        /// </summary>
        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] myData;
            if (!(Data is System.DBNull))
            {
                // This cast runs outside the try, so a non-array Data reaches the caller as an
                // InvalidCastException rather than a COMException.
                myData = (object[])Data;
            }
            else
            {
                myData = new object[1];
                myData[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, myData);
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {

                // Reconnects and resends once. An exception from this retry is not wrapped.
                InicializaServer();
                return com.AS_DataRequest(ProviderName, myData);
               

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }

        }
        /// <summary>
        /// Lists the server's provider names. Connection failures are retried once after
        /// reconnecting.
        /// </summary>
        public object AS_GetProviderNames()
        {

            try
            {
                return com.AS_GetProviderNames();
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
               
            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }

        }
        /// <summary>
        /// Gets the parameters of a provider. OwnerData is passed by ref in both directions on each
        /// attempt.
        /// </summary>
        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
           

            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
               
            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }

        }
        /// <summary>
        /// Row-level request to a provider, with the same single reconnect-and-retry on connection
        /// failure.
        /// </summary>
        public object AS_RowRequest(string ProviderName, object Row,
                                    int RequestType, ref object OwnerData)
        {
           
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
                
            
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
               
            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }

        }
        /// <summary>
        /// Runs a provider command. Unlike the other IAppServer members, a connection failure here
        /// is not retried and is reported with its message only, without the type name.
        /// </summary>
        public void AS_Execute(string ProviderName, string CommandText,
                               ref object Params, ref object OwnerData)
        {


            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);

            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }

        }
        #endregion

        #region Members of IKNmReind
         

        /// <summary>
        /// Logs in on the current session. Connection failures and timeouts do not throw; they
        /// return 0 with the number 0 as p_data_out, which InicializaServer checks for.
        /// </summary>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {


                // The input is stored before the cast, so the next reconnect replays exactly what
                // the caller passed, even if this cast then fails.
                g_data_in = p_data_in;
                // A non-array input fails here, inside the try, and the general catch reports it
                // with its message only, without the type name.
                object[] myDataIn = (object[])p_data_in;
                object[] myDataOut;
                int retorno = com.ProgramLogin(myDataIn, out myDataOut, out p_txtError);
                p_data_out = myDataOut;
                return retorno;
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {

                // A boxed int 0 replaces the array output. Callers that expect an array must check
                // the type, as InicializaServer does, because the return value 0 does not mark the
                // failure.
                p_data_out = 0;
                p_txtError = exepcionGenerada.Message;
                return 0;
                
              

            }
            catch (TimeoutException exepcionGenerada)
            {

                p_data_out = 0;
                p_txtError = exepcionGenerada.Message;
                return 0;



            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.Message);
                throw nError;
            }
        }

        /// <summary>
        /// Sends a mixed operation request. DBNull becomes [""], and the cast of any other value
        /// happens outside the try.
        /// </summary>
        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] myDataInParcial;
            if (pDataIN is System.DBNull)
            {
                myDataInParcial = new object[1];
                myDataInParcial[0] = "";
            }
            else
            {
                myDataInParcial = (object[])pDataIN;
            }

            try
            {

                object[] dataTempParcial;

                // The return code from the service is passed through unchanged. Per the interface
                // docs, a non-zero value signals an error.
                int retorno = com.Generic(myDataInParcial, out dataTempParcial);
                pDataOUT = dataTempParcial;
                return retorno;
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException e)
            {

                // Connection failures are not retried here. The caller gets the type name followed
                // by the inactivity text, for example
                // "System.ServiceModel.CommunicationExceptionEl tiempo de inactividad...".
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + Message);
                throw nError;                

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Reads the server's date and time. Every failure is thrown as a COMException, and none is
        /// retried.
        /// </summary>
        public DateTime BuscarFechaServidor()
        {

            
            

            try
            {
                 return com.BuscarFechaServidor();
               
             
            }
            catch (FaultException e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {
                // These messages put two spaces between the type name and the text, unlike the
                // IAppServer members.
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Passes the program code to the service. No result is returned, and failures are not
        /// retried.
        /// </summary>
        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }

            
        }
        /// <summary>
        /// Forwards the program filter array and the string filters, then returns the service's
        /// array through pDataOUT.
        /// </summary>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // The cast is inside the try, so a non-array argument comes back as a COMException
                // that starts with "System.InvalidCastException".
                object[] myPArrPrograma = (object[])pArrPrograma;
                object[] dataTempParcial;

                
                com.BuscarPathProgramaArreglo(myPArrPrograma, pStParams, pStTipUsua, pStCodUsua, out dataTempParcial);

                pDataOUT = dataTempParcial;

            }
            catch (FaultException e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Forwards the RMT generation request and returns the service's numeric result unchanged.
        /// </summary>
        public int GenerarRMT(object pDataIN)
        {
            try
            {
                object[] myDataIn = (object[])pDataIN;
                return com.GenerarRMT(myDataIn);
            }
            catch (FaultException e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Sets the company on the server side of the current session. Because InicializaServer
        /// replays only the login, a reconnect made by another method does not restore this choice.
        /// </summary>
        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] myDataIn = (object[])pDataIN;
                // Nothing is returned. Success means only that the call did not throw.
                com.AsignaEmpresa(myDataIn);
                
            }
            catch (FaultException e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (TimeoutException exepcionGenerada)
            {
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Retries once after a connection failure. A timeout is reported to the caller and not
        /// retried, because the command may already have run on the server.
        /// </summary>
        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] myDataIn = (object[])pDataIN;
                object[] dataTempParcial;

                // pStError is filled by the service only when the call completes. On the exception
                // paths it is never assigned, because a COMException is thrown instead.
                int retorno = com.EjecutarSQL(myDataIn, out dataTempParcial, out pStError);

                pDataOUT = dataTempParcial;

                return retorno;
            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {
                // Reconnects and logs in again, then resends the same command once.
                InicializaServer();
                // The array is cast again because the locals from the try block are out of scope
                // in this catch clause.
                object[] myDataIn = (object[])pDataIN;
                object[] dataTempParcial;

                int retorno = com.EjecutarSQL(myDataIn, out dataTempParcial, out pStError);

                pDataOUT = dataTempParcial;

                return retorno;

            }
            catch (TimeoutException exepcionGenerada)
            {
                // The server may already have run the command, so it is not sent again.
                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.GetType().FullName + "  " + Message);
                throw nError;

            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Forwards a list of transactions to process. Connection failures and timeouts are not
        /// retried and do not throw.
        /// </summary>
        public int Procesar(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] myDataIn = (object[])pDataIn;
                object[] dataTempParcial;

                int retorno = com.Procesar(myDataIn, out dataTempParcial, out pStError);

                pDataOut = dataTempParcial;
               
                return retorno;

            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException exepcionGenerada)
            {

                // Return 0 matches the success code, so on this path only pDataOut being the
                // number 0 and the text in pStError show that the call failed.
                pDataOut = 0;
                pStError = exepcionGenerada.Message;
                return 0;
                
               
               

            }
            catch (TimeoutException exepcionGenerada)
            {

                pDataOut = 0;
                pStError = exepcionGenerada.Message;
                return 0;
                
              


            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }
        /// <summary>
        /// Polls the progress of a server-side process. Both connection failures and timeouts
        /// rebuild the channel and resend the query once.
        /// </summary>
        public int Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] myDataIn = (object[])pDataIn;
                object[] dataTempParcial;

                int retorno = com.Progreso(myDataIn, out dataTempParcial, out pStError);

                pDataOut = dataTempParcial;

               
                return retorno;

            }
            catch (FaultException exepcionGenerada)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(exepcionGenerada.Message);
                throw nError;

            }
            catch (CommunicationException)
            {

                // After the reconnect the progress query goes to a new session. Any server state
                // tied to the old session is not carried over.
                InicializaServer();

                object[] myDataIn = (object[])pDataIn;
                object[] dataTempParcial;

                int retorno = com.Progreso(myDataIn, out dataTempParcial, out pStError);
                pDataOut = dataTempParcial;

                return retorno;

                
               

            }
            catch (TimeoutException)
            {

                // Same recovery as for a connection failure. A failure of this retry escapes
                // unwrapped.
                InicializaServer();
                object[] myDataIn = (object[])pDataIn;
                object[] dataTempParcial;

                int retorno = com.Progreso(myDataIn, out dataTempParcial, out pStError);

                pDataOut = dataTempParcial;

                return retorno;


            }
            catch (Exception e)
            {

                System.Runtime.InteropServices.COMException nError = new System.Runtime.InteropServices.COMException(e.GetType().FullName + "  " + e.Message);
                throw nError;
            }
        }




        #endregion

        #region IDisposable Members
        /// <summary>
        /// Implementa el método para ejecutar un "Dispose" de la variable "com".
        /// </summary>
        public void Dispose()
        {

            // A faulted channel must be aborted, because calling Close on it throws. Only the
            // current channel is released, since Set_Appserver aborts the channels it replaces.
            if (com != null)
            {
                // The state check decides between Abort and Close. Close can still throw on a
                // channel that is not faulted, and that exception is not caught here.
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                    ((IClientChannel)com).Abort();
                else
                    ((IClientChannel)com).Close();
            }
        }




        #endregion
    }


}
