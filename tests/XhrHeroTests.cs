/*
 * Each test serializes a DrawInfo into a freshly named map with BinaryFormatter, the way the
 * example's writer does. It then calls XhrHero.update and checks the result string and
 * XhrHero.drawInfo. UseMap switches the static XhrHero to the new name first, so tests don't read
 * one another's maps.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Capture.Hook.Common;
using ShareMemLib;
using Xunit;

namespace Capture.Tests
{
    public class XhrHeroTests
    {
        static void UseMap(string name)
        {
            // Dropping the open map stops XhrHero from holding a view on the previous name.
            if (XhrHero.mmf != null) { XhrHero.mmf.Close(); XhrHero.mmf = null; }
            XhrHero.mapName = name;
        }

        static void Write(DrawInfo info)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, info);
            var memory = new ShareMemery();
            // Init returns 0 when ready, so a failed open stops the test before anything is
            // written.
            Assert.Equal(0, memory.Init(XhrHero.mapName, XhrHero.mmf_length));
            memory.Write(stream.ToArray(), 0, (int)stream.Length);
            memory.Close();
        }

        [Fact]
        public void UpdateReadsTheOverlayAndTurnsPicturesIntoBmp()
        {
            UseMap("capture_test_" + Guid.NewGuid());
            var info = new DrawInfo { message = "hello" };
            // The first avatar carries a 5x3 picture, which update must turn into BMP bytes
            // starting with "BM". The second has none, so its imageData stays null.
            info.Elements.Add(new Avator(0) { image = new Bitmap(5, 3) });
            info.Elements.Add(new Avator(1));
            info.Elements[1].text.Add(new avator_text(1, 20f) { text = "second" });
            Write(info);

            Assert.Equal("", XhrHero.update());
            Assert.Equal("hello", XhrHero.drawInfo.message);
            byte[] bmp = XhrHero.drawInfo.Elements[0].imageData;
            Assert.Equal("BM", System.Text.Encoding.ASCII.GetString(bmp, 0, 2));
            using (var picture = new Bitmap(new MemoryStream(bmp)))
            {
                Assert.Equal(new Size(5, 3), picture.Size);
            }
            Assert.Null(XhrHero.drawInfo.Elements[1].imageData);
            Assert.Equal("second", XhrHero.drawInfo.Elements[1].text[0].text);
            Assert.Equal(20f, XhrHero.drawInfo.Elements[1].text[0].font.Size);
        }

        [Fact]
        public void EmptyMapAnswers02AndTheNextUpdateAfterAWriteWorks()
        {
            UseMap("capture_test_" + Guid.NewGuid());
            // A newly created map holds only zero bytes, and update answers with text starting
            // "02". A later write under the same name then succeeds.
            Assert.StartsWith("02", XhrHero.update());
            Write(new DrawInfo { message = "later" });
            Assert.Equal("", XhrHero.update());
            Assert.Equal("later", XhrHero.drawInfo.message);
        }

        [Fact]
        public void MapThatCannotBeOpenedAnswersCreateError()
        {
            // The name points into a folder that does not exist, so Init fails and update reports
            // the create error.
            UseMap("no_such_folder_" + Guid.NewGuid() + "/map");
            Assert.StartsWith("ShareMemery create error(", XhrHero.update());
        }
    }
}
