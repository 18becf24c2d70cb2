/*
 * Runs one client session against the application server from start to finish: it points KNmReind
 * at a host and port, logs in, selects the first company the login returned, then reads the server
 * date, writes and reads records, and runs a SQL command. Each step depends on the one before,
 * because the server keeps the user and the company in the session. Any COMException ends the run
 * with exit code 1, and the finally block releases the channel on every path.
 */
using System;
using System.Runtime.InteropServices;
using KNmReindBD;

namespace Example
{
    /// <summary>
    /// Uses KNmReind as a desktop client would: connect, log in, choose the company, read the
    /// server date, write and read records, run a SQL command and release the channel.
    /// Arguments: host, port, user, password.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Each missing argument falls back to its own default, so a partial argument list
            // still runs.
            string host = args.Length > 0 ? args[0] : "localhost";
            string port = args.Length > 1 ? args[1] : "8523";
            string user = args.Length > 2 ? args[2] : "ana";
            string password = args.Length > 3 ? args[3] : "clave";
            KNmReind server = new KNmReind();
            try
            {
                server.Set_Appserver(host, port);
                Console.WriteLine("Connected to " + host + ":" + port);

                object data;
                string error;
                int result = server.ProgramLogin(new object[] { user, password }, out data, out error);
                // data is cast to object[] only when result is 0; on failure the error text is
                // printed instead.
                Console.WriteLine("ProgramLogin: " + result + " " + (result == 0 ? string.Join(" ", (object[])data) : error));
                if (result != 0)
                {
                    return 1;
                }

                object[] companies = (object[])data;
                // The pair is passed as name then code, so with companies {"01", "Empresa Uno", …}
                // the selected company is "01".
                server.AsignaEmpresa(new object[] { companies[1], companies[0] });
                Console.WriteLine("AsignaEmpresa: " + companies[1]);
                Console.WriteLine("BuscarFechaServidor: " + server.BuscarFechaServidor());

                int errors, count;
                object owner = "", parameters = DBNull.Value;
                // The records are text lines joined with "\n"; both the returned value and errors
                // are ignored here.
                server.AS_ApplyUpdates("clientes", "C01 Ana\nC02 Luis", 0, out errors, ref owner);
                // A Count of -1 asks for every record. The tests show two written lines coming
                // back with a count of 2.
                object records = server.AS_GetRecords("clientes", -1, out count, 0, "", ref parameters, ref owner);
                Console.WriteLine("AS_GetRecords: " + count + " records\n" + records);

                // The values go in the order SQL text, user, password, provider name.
                result = server.EjecutarSQL(new object[] { "SELECT 1", user, password, "clientes" }, out data, out error);
                Console.WriteLine("EjecutarSQL: " + result + " " + (result == 0 ? string.Join(" ", (object[])data) : error));
                return 0;
            }
            catch (COMException e)
            {
                // KNmReind reports server and connection failures as COMException, so only those
                // end up here.
                Console.WriteLine("Error: " + e.Message);
                return 1;
            }
            finally
            {
                // Runs after both return 1 and return 0, so the channel is released however Main
                // exits.
                server.Dispose();
            }
        }
    }
}
