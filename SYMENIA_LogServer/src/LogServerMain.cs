using System;
using System.Threading;
using SybeLix.Log;

namespace SYMENIA_LogServer
{
	/// <summary>
	/// Shows what the clients' LogClients send, each entry as it comes, until Ctrl+C.
	/// </summary>
	class LogServerMain
	{
		static void Main()
		{
			LogServer server = new LogServer();
			server.OnLogReceived += (strName, strTime, strLog) => Console.WriteLine(strTime + " [" + strName + "] " + strLog);
			Console.WriteLine("SYMENIA log server listening on port " + LogClient.Port + ".");

			while(true)
			{
				server.Process();
				Thread.Sleep(1);
			}
		}
	}
}
