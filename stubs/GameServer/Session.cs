// Stand-in for one client connection to the game's barrack or zone server: reads frames, answers, logs each request.
using System;
using System.Net.Sockets;

namespace GameServer
{
    public abstract class Session
    {
        protected readonly TcpClient Client;
        protected readonly World World;
        readonly NetworkStream stream;
        readonly string tag;
        protected Session Via;   // the connection that now carries this one's answers (a reconnect)

        protected Session(TcpClient client, World world, string tag)
        {
            Client = client; World = world; this.tag = tag;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (Wire.ReadFrame(stream, out uint id, out byte[] body))
                {
                    Type t = Wire.RequestType(id);
                    if (t == null) { Log("<- unknown id 0x" + id.ToString("X")); continue; }
                    object req;
                    try { req = Wire.Read(t, body); }
                    catch (Exception e) { Log("<- " + t.Name + " unreadable: " + e.Message); continue; }
                    Log("<- " + Wire.Show(req));
                    lock (World) Handle(id, req);
                }
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
            Log("closed");
            Client.Close();
            lock (World) Closed();
        }

        protected abstract void Handle(uint id, object req);

        protected virtual void Closed() { }

        protected void Send(object msg)
        {
            if (Via != null) { Via.Send(msg); return; }
            byte[] f = Wire.Frame(msg);
            lock (stream) stream.Write(f, 0, f.Length);
            Log("-> " + Wire.Show(msg));
        }

        protected void Log(string s) => Console.WriteLine("[" + tag + "] " + s);
    }
}
