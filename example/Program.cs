/*
 * With "write" and a message, serializes a DrawInfo holding that message and one Avator per image
 * file into the shared map named by XhrHero.mapName. Otherwise it calls XhrHero.update to read
 * that map back and prints the message and each avatar's position, size, BMP byte count and
 * captions. The two modes share data only through the map, so a write run must come before a read
 * run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Capture;
using Capture.Hook.Common;
using ShareMemLib;

namespace Example
{
    /// <summary>"write MESSAGE IMAGE..." plays the controlling program; with no arguments it plays the hook in the game</summary>
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "write")
            {
                var info = new DrawInfo { message = args[1] };
                // Avatars are laid out left to right: images 100 and 60 pixels wide get x of 0 and
                // 100.
                int x = 0;
                for (int i = 2; i < args.Length; i++)
                {
                    // Index i-2 numbers the avatars from 0 in argument order.
                    var avator = new Avator(i - 2) { image = Image.FromFile(args[i]), x = x };
                    avator.width = avator.image.Width;
                    avator.height = avator.image.Height;
                    avator.text.Add(new avator_text(avator.index, 14f) { text = Path.GetFileName(args[i]) });
                    info.Elements.Add(avator);
                    x += avator.width;
                }
                var stream = new MemoryStream();
                new BinaryFormatter().Serialize(stream, info);
                var memory = new ShareMemery();
                int code = memory.Init(XhrHero.mapName, XhrHero.mmf_length);
                if (code != 0) { Console.WriteLine("ShareMemery create error(" + code + ")"); return; }
                // The bytes go in at offset 0 and must fit within XhrHero.mmf_length, the length
                // of the view Init opened.
                memory.Write(stream.ToArray(), 0, (int)stream.Length);
                memory.Close();
                Console.WriteLine("wrote " + stream.Length + " bytes into " + XhrHero.mapName);
                return;
            }
            // An empty string means success; any other text is the error to print.
            string error = XhrHero.update();
            if (error != "") { Console.WriteLine(error); return; }
            Console.WriteLine(XhrHero.drawInfo.message);
            foreach (var avator in XhrHero.drawInfo.Elements)
            {
                Console.WriteLine("avatar {0} at {1},{2} size {3}x{4}: {5} BMP bytes", avator.index, avator.x, avator.y,
                    avator.width, avator.height, avator.imageData == null ? 0 : avator.imageData.Length);
                foreach (var text in avator.text)
                {
                    Console.WriteLine("  {0} ({1} {2})", text.text, text.font.Name, text.font.Size);
                }
            }
        }
    }
}
