// Stand-in for the application server: answers each IKNmReindWCF operation from what the call
// sent and from the session. It is not the real server and runs no SQL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using KNmReindBD.ServiceReference;

namespace KNmReindServer
{
    /// <summary>
    /// One instance per channel (session): it keeps the user, the company and the count of the last
    /// Procesar. Records per provider are shared by all sessions. Text records are lines joined
    /// with "\n".
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class KNmReindService : IKNmReindWCF
    {
        private static readonly Dictionary<string, List<string>> records = new Dictionary<string, List<string>>();

        /// <summary>
        /// The companies every user may choose, as {code, name, code, name}.
        /// </summary>
        private static readonly object[] companies = { "01", "Empresa Uno", "02", "Empresa Dos" };

        private string user;
        private string company;
        private int processed;

        /// <summary>
        /// The value at index i as text, or "" when there is none.
        /// </summary>
        private static string Arg(object[] data, int i)
        {
            return data != null && i < data.Length ? Convert.ToString(data[i]) : "";
        }

        private void RequireLogin()
        {
            if (user == null)
            {
                throw new FaultException("Log in first with ProgramLogin");
            }
        }

        /// <summary>
        /// The provider's records; the caller holds the lock on records.
        /// </summary>
        private List<string> Records(string provider)
        {
            RequireLogin();
            List<string> list;
            if (!records.TryGetValue(provider, out list))
            {
                list = new List<string>();
                records.Add(provider, list);
            }
            return list;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            lock (records)
            {
                Records(ProviderName).AddRange(Convert.ToString(Delta).Split('\n').Where(line => line != ""));
            }
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            lock (records)
            {
                List<string> list = Records(ProviderName);
                string[] taken = (Count < 0 ? list : list.Take(Count)).ToArray();
                RecsOut = taken.Length;
                return string.Join("\n", taken);
            }
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            RequireLogin();
            return string.Join(",", Data);
        }

        public object AS_GetProviderNames()
        {
            RequireLogin();
            lock (records)
            {
                return string.Join(",", records.Where(r => r.Value.Count > 0).Select(r => r.Key));
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            lock (records)
            {
                return Records(ProviderName).Count;
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            lock (records)
            {
                return Records(ProviderName).FirstOrDefault(r => r.StartsWith(Convert.ToString(Row)));
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            lock (records)
            {
                Params = Records(ProviderName).RemoveAll(r => r.StartsWith(CommandText));
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            if (Arg(pDataIN, 0) == "" || Arg(pDataIN, 1) == "")
            {
                pDataOUT = new object[0];
                pStError = "User and password are required";
                return 1;
            }
            user = Arg(pDataIN, 0);
            pDataOUT = companies;
            pStError = "";
            return 0;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            RequireLogin();
            if (Arg(pDataIN, 0) == "")
            {
                pDataOUT = new object[0];
                return 1;
            }
            pDataOUT = new object[] { company }.Concat(pDataIN).ToArray();
            return 0;
        }

        public DateTime BuscarFechaServidor()
        {
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            RequireLogin();
            if (string.IsNullOrEmpty(pStCodProg))
            {
                throw new FaultException("No program code given");
            }
            Console.WriteLine("Closing the open program " + pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            RequireLogin();
            pDataOUT = new object[] { Arg(pArrPrograma, 0), Arg(pArrPrograma, 1), pStCodUsua, pStTipUsua, pStParams };
        }

        public int GenerarRMT(object[] pDataIN)
        {
            RequireLogin();
            return Arg(pDataIN, 0) == "" ? 1 : 0;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            RequireLogin();
            string code = Arg(pDataIN, 1);
            if (!companies.Where((value, i) => i % 2 == 0).Contains(code))
            {
                throw new FaultException("Unknown company code: " + code);
            }
            company = code;
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            RequireLogin();
            if (Arg(pDataIN, 0) == "")
            {
                pDataOUT = new object[0];
                pStError = "No SQL command given";
                return 1;
            }
            pDataOUT = new object[] { Arg(pDataIN, 0) };
            pStError = "";
            return 0;
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            RequireLogin();
            pDataOut = pDataIn.Skip(4).ToArray();
            processed = pDataOut.Length;
            pStError = "";
            return 0;
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            RequireLogin();
            pDataOut = new object[] { true, processed + " transacciones procesadas", 1.0 };
            pStError = "";
            return 0;
        }
    }
}
