using System;
using System.Threading;
using SybeLix;

namespace SYMENIA_Server
{
	/// <summary>
	/// Runs the SYMENIA server on the port from the settings file until Ctrl+C.
	/// </summary>
	class ServerMain
	{
		static void Main()
		{
			int iPort = int.Parse(new Settings()["ServerPort"]);
			bool bStop = false;
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; bStop = true; };

			SybeLix.Server.Server server = new SybeLix.Server.Server();
			server.Start(iPort);
			Console.WriteLine("SYMENIA server listening on port " + iPort + ".");

			while(!bStop)
			{
				server.Process();
				Thread.Sleep(1);
			}
			server.Stop();
		}
	}
}
