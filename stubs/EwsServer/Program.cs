// Starts the stand-in mail server on 127.0.0.1:
//   EwsServer.exe --port N --mailbox ADDRESS... [--account USER:PASSWORD]... [--app TENANT:CLIENT:SECRET]...
//                 [--photo ADDRESS=IMAGE_FILE]... [--latency MILLISECONDS]
// A user name is the address of its own mailbox. With no --account, every caller is let in as the
// owner of the first mailbox, as Windows sign-in would let in the machine's own account.
using System;
using System.Collections.Generic;
using System.Threading;

namespace EwsServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var options = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                options.Add(new KeyValuePair<string, string>(args[i], args[i + 1]));
            }
            var server = new Server(new MailStore(options.FindAll(o => o.Key == "--mailbox").ConvertAll(o => o.Value)));
            int port = 0;
            foreach (var option in options)
            {
                var parts = option.Value.Split(new[] { ':' }, 2);
                switch (option.Key)
                {
                    case "--port": port = int.Parse(option.Value); break;
                    case "--account": server.Accounts.Add(parts[0], parts[1]); break;
                    case "--app": server.Applications.Add(option.Value.Substring(0, option.Value.LastIndexOf(':')), option.Value.Substring(option.Value.LastIndexOf(':') + 1)); break;
                    case "--photo": server.Photos.Add(option.Value.Split('=')[0], option.Value.Substring(option.Value.IndexOf('=') + 1)); break;
                    case "--latency": server.LatencyMilliseconds = int.Parse(option.Value); break;
                }
            }
            server.Start(port);
            Console.WriteLine("Mail server stand-in listening on http://127.0.0.1:{0}/EWS/Exchange.asmx", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
