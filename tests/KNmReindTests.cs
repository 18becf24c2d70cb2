using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using KNmReindBD;
using KNmReindServer;
using Xunit;

namespace KNmReindBD.Tests
{
    /// <summary>
    /// Each job through a real KNmReind against the stand-in server, hosted in this process on a
    /// test port for each test. xunit runs the tests of one class one after another.
    /// </summary>
    public class KNmReindTests : IDisposable
    {
        /// <summary>
        /// One fixed port works only because Dispose closes each test's host before the next test
        /// opens its own.
        /// </summary>
        private const int Port = 8623;
        /// <summary>
        /// This is not readonly because RestartHost swaps in a new host.
        /// </summary>
        private ServiceHost host = Program.Open(Port);
        private readonly KNmReind server = new KNmReind();

        public void Dispose()
        {
            // The client goes first so its channel is released while the host still listens.
            server.Dispose();
            host.Close();
        }

        private object[] Login()
        {
            server.Set_Appserver("localhost", Port.ToString());
            object data;
            string error;
            Assert.Equal(0, server.ProgramLogin(new object[] { "ana", "clave" }, out data, out error));
            return (object[])data;
        }

        private void RestartHost()
        {
            // Server sessions end here, so the logged-in user, the company and the Procesar count
            // are lost. Records survive because they are stored statically.
            host.Close();
            host = Program.Open(Port);
        }

        [Fact]
        public void ProgramLogin_ReturnsTheCompaniesOrTheError()
        {
            Assert.Equal(new object[] { "01", "Empresa Uno", "02", "Empresa Dos" }, Login());

            object data;
            string error;
            Assert.Equal(1, server.ProgramLogin(new object[] { "ana", "" }, out data, out error));
            Assert.Contains("password", error);
        }

        [Fact]
        public void AsignaEmpresa_KeepsAKnownCompanyAndRefusesAnUnknownOne()
        {
            Login();
            // The code is the second element, and Generic echoes the session company first, so
            // data[0] is "02".
            server.AsignaEmpresa(new object[] { "Empresa Dos", "02" });
            object data;
            server.Generic(new object[] { "consulta" }, out data);
            Assert.Equal("02", ((object[])data)[0]);

            // A fault raised by the server reaches the caller as a COMException carrying the
            // server's message.
            COMException e = Assert.Throws<COMException>(() => server.AsignaEmpresa(new object[] { "Otra", "99" }));
            Assert.Contains("Unknown company code: 99", e.Message);
        }

        [Fact]
        public void AppServer_WritesAndReadsRecords()
        {
            Login();
            int errors, count;
            // Both are passed by ref. The asserts below show owner coming back unchanged as "o",
            // while parameters comes back as "".
            object owner = "o", parameters = 5;
            Assert.Equal(DBNull.Value, server.AS_ApplyUpdates("clientes", "C01 Ana\nC02 Luis", 0, out errors, ref owner));
            Assert.Equal("C01 Ana\nC02 Luis", server.AS_GetRecords("clientes", -1, out count, 0, null, ref parameters, ref owner));
            Assert.Equal(2, count);
            Assert.Equal("", parameters);
            Assert.Equal("o", owner);

            // Only providers holding at least one record are listed. The check uses Contains
            // because other tests' providers may also be there.
            Assert.Contains("clientes", ((string)server.AS_GetProviderNames()).Split(','));
            Assert.Equal(2, server.AS_GetParams("clientes", ref owner));
            Assert.Equal("C02 Luis", server.AS_RowRequest("clientes", "C02", 0, ref owner));
            Assert.Equal("a,1", server.AS_DataRequest("clientes", new object[] { "a", 1 }));
            // This removes every record that starts with "C01" and returns the number removed (1)
            // through parameters, leaving one record.
            server.AS_Execute("clientes", "C01", ref parameters, ref owner);
            Assert.Equal(1, parameters);
            Assert.Equal(1, server.AS_GetParams("clientes", ref owner));
        }

        [Fact]
        public void Generic_SendsTheValuesAndADBNullAsAnEmptyOperation()
        {
            Login();
            object data;
            Assert.Equal(0, server.Generic(new object[] { "consulta", 7 }, out data));
            // No company was assigned in this session, so the first value is null, followed by the
            // values that were sent.
            Assert.Equal(new object[] { null, "consulta", 7 }, data);
            Assert.Equal(1, server.Generic(DBNull.Value, out data));
        }

        [Fact]
        public void BuscarFechaServidor_ReturnsTheServerClock()
        {
            // No login is done, because the server date needs none. The one-minute margin covers a
            // shared clock.
            server.Set_Appserver("localhost", Port.ToString());
            Assert.InRange(server.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void ActualizarSalidas_ClosesAProgramAndRefusesAnEmptyCode()
        {
            Login();
            server.ActualizarSalidas("NMIN");
            Assert.Throws<COMException>(() => server.ActualizarSalidas(""));
        }

        [Fact]
        public void BuscarPathProgramaArreglo_SendsTheProgramAndUser()
        {
            Login();
            object data;
            // The reply is the two program values, then the user code, the user type and the
            // parameters, in that order.
            server.BuscarPathProgramaArreglo(new object[] { "NM", "Nomina" }, "MPL", "c", "u1", out data);
            Assert.Equal(new object[] { "NM", "Nomina", "u1", "c", "MPL" }, data);
        }

        [Fact]
        public void GenerarRMT_NeedsAProgramCode()
        {
            Login();
            Assert.Equal(0, server.GenerarRMT(new object[] { "b01", "0" }));
            Assert.Equal(1, server.GenerarRMT(new object[] { "", "0" }));
        }

        [Fact]
        public void EjecutarSQL_SendsTheCommand()
        {
            Login();
            object data;
            string error;
            Assert.Equal(0, server.EjecutarSQL(new object[] { "SELECT 1", "ana", "clave", "clientes" }, out data, out error));
            Assert.Equal(new object[] { "SELECT 1" }, data);
        }

        [Fact]
        public void Procesar_ThenProgreso_ReportsTheCodesProcessed()
        {
            Login();
            object data;
            string error;
            // The first four values are skipped and the rest come back. Their count (2) is kept in
            // the session.
            Assert.Equal(0, server.Procesar(new object[] { "prov", "B1", "E", "BAN", "C1", "C2" }, out data, out error));
            Assert.Equal(new object[] { "C1", "C2" }, data);
            // Reports the count from the preceding Procesar, so it depends on running in the same
            // session after it.
            Assert.Equal(0, server.Progreso(new object[] { 1 }, out data, out error));
            Assert.Equal(new object[] { true, "2 transacciones procesadas", 1.0 }, data);
        }

        [Fact]
        public void LostConnection_ReadsLogInAgain_WritesAndOthersReportInactivity()
        {
            Login();
            RestartHost();
            int count, errors;
            object owner = "o", parameters = "", data;
            string error;
            // After the restart the read still succeeds, because the client logs in again on its
            // own. "pedidos" is still empty, so the count is 0.
            server.AS_GetRecords("pedidos", -1, out count, 0, null, ref parameters, ref owner);
            Assert.Equal(0, count);

            // A write that timed out may have reached the server, so it is not sent again.
            RestartHost();
            COMException e = Assert.Throws<COMException>(() => server.AS_ApplyUpdates("pedidos", "P01", 0, out errors, ref owner));
            Assert.Contains("El tiempo de inactividad ha sido superado", e.Message);
            // Logging in again opens a new session, so the next restart tests EjecutarSQL on its
            // own.
            Login();
            RestartHost();
            e = Assert.Throws<COMException>(() => server.EjecutarSQL(new object[] { "SELECT 1" }, out data, out error));
            Assert.Contains("El tiempo de inactividad ha sido superado", e.Message);

            Login();
            RestartHost();
            e = Assert.Throws<COMException>(() => server.Generic(new object[] { "consulta" }, out data));
            Assert.Contains("El tiempo de inactividad ha sido superado", e.Message);
        }

        [Fact]
        public void Failures_ComeBackAsCOMException()
        {
            // Before Set_Appserver there is no channel, and the failure still arrives as a
            // COMException.
            Assert.Throws<COMException>(() => server.BuscarFechaServidor());
            server.Set_Appserver("localhost", Port.ToString());
            object data;
            string error;
            // A string where ProgramLogin expects an object array also fails as a COMException.
            Assert.Throws<COMException>(() => server.ProgramLogin("ana", out data, out error));
        }

        [Fact]
        public void Dispose_ReleasesTheChannel()
        {
            Login();
            // Dispose runs again at teardown, so a second Dispose on the same client must not
            // throw.
            server.Dispose();
            Assert.Throws<COMException>(() => server.BuscarFechaServidor());
        }
    }
}
