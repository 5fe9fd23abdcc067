// Stand-in for the game's auto-test server (the server end of NetworkProtocol.Server.AutoTestService): on this machine it
// answers the Thrift binary calls that the game's TWWWClient posts to <server url>/auto_test, from the request alone:
// getCrusadeAutoTest(level) as the game's emulated service answers it, and getCrusadeAutoTestForDeck(level, power, deck)
// with the request's deck and level against rivals made the same way. The game's types are used by name, as the player does.
using System;
using System.IO;
using System.Net;
using System.Threading;
using Thrift.Protocol;
using Thrift.Transport;

static class AutoTestServer
{
    public static void Start(string url)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(url.TrimEnd('/') + "/");
        listener.Start();
        new Thread(() => { for (;;) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
    }

    static void Answer(HttpListenerContext context)
    {
        var reply = new MemoryStream();
        try
        {
            if (!context.Request.Url.AbsolutePath.TrimEnd('/').EndsWith("/auto_test")) throw new FileNotFoundException(context.Request.Url.AbsolutePath);
            var protocol = new TBinaryProtocol(new TStreamTransport(context.Request.InputStream, reply));
            var call = protocol.ReadMessageBegin();
            var method = "NetworkProtocol.Server.AutoTestService+" + call.Name;
            dynamic args = New(method + "_args"), result = New(method + "_result");
            args.Read(protocol);
            protocol.ReadMessageEnd();
            dynamic response = ((dynamic)New("NetworkProtocol.EmulatedAutoTestService")).getCrusadeAutoTest(args.Level);
            if (call.Name == "getCrusadeAutoTestForDeck")
            {
                response.Decks = args.Deck;
                response.TeamLevel = args.Level;
            }
            result.Success = response;
            protocol.WriteMessageBegin(new TMessage(call.Name, TMessageType.Reply, call.SeqID));
            result.Write(protocol);
            protocol.WriteMessageEnd();
            context.Response.ContentType = "application/x-thrift";
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("auto-test server: " + e);
            reply.SetLength(0);
            context.Response.StatusCode = e is FileNotFoundException ? 404 : 500;
        }
        context.Response.OutputStream.Write(reply.ToArray(), 0, (int)reply.Length);
        context.Response.Close();
    }

    static object New(string type) { return Activator.CreateInstance(Type.GetType(type + ", Game", true)); }
}
