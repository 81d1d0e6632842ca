using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using AppServer;
using KnmMarcnBD;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KnmMarcnBD.Tests
{
    /// <summary>
    /// Opens the stand-in server on a free port of localhost for each test, captures what it
    /// prints, and disposes every KnmMarcn that the test made.
    /// </summary>
    public abstract class Prueba : IDisposable
    {
        protected const string Mensaje = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";

        private readonly List<KnmMarcn> clientes = new List<KnmMarcn>();
        private readonly StringWriter impreso = new StringWriter();
        private readonly TextWriter consola = Console.Out;
        protected readonly int puerto;
        private ServiceHost host;

        protected Prueba()
        {
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            Console.SetOut(impreso);
            host = ServidorAplicacion.Abrir(puerto);
        }

        /// <summary>
        /// A KnmMarcn connected to the stand-in and, when usuario is not null, logged in.
        /// </summary>
        protected KnmMarcn Cliente(string usuario = "ana")
        {
            KnmMarcn knm = new KnmMarcn();
            clientes.Add(knm);
            knm.Set_Appserver("localhost", puerto.ToString());
            if (usuario != null)
            {
                object salida;
                string error;
                Assert.Equal(0, knm.ProgramLogin(new object[] { usuario, "clave" }, out salida, out error));
            }
            return knm;
        }

        /// <summary>
        /// Drops every connection by closing the host and opening a new one on the same port, and
        /// forgets what was printed so far.
        /// </summary>
        protected void Caida()
        {
            host.Abort();
            host = ServidorAplicacion.Abrir(puerto);
            impreso.GetStringBuilder().Clear();
        }

        /// <summary>
        /// Drops every connection and leaves in the server's place a listener that closes the next
        /// connection as soon as it comes, so that the next session drops before its first answer.
        /// </summary>
        protected void CaidaSinServidor()
        {
            host.Abort();
            TcpListener cierra = new TcpListener(IPAddress.Loopback, puerto);
            cierra.Start();
            cierra.BeginAcceptTcpClient(r =>
            {
                cierra.EndAcceptTcpClient(r).Close();
                cierra.Stop();
            }, null);
        }

        protected string[] Impreso()
        {
            return impreso.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void Dispose()
        {
            foreach (KnmMarcn knm in clientes)
            {
                knm.Dispose();
            }
            host.Abort();
            Console.SetOut(consola);
        }
    }
}
