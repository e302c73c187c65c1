/*
 * Keeps the latest DrawInfo from a named shared-memory map in a static field. update opens the map
 * when needed, reads and deserializes it, frees the previous object's images and fonts, and caches
 * each image as BMP bytes. It returns an empty string on success or error text.
 */
using System;
using System.Drawing;
using System.IO;

using ShareMemLib;
using Capture;

namespace Capture.Hook.Common
{
    public class XhrHero
    {
        public static DrawInfo drawInfo = null;
        public static string mapName = "mmf_temp";

        public static ShareMemery mmf = null;
        public static int mmf_length = 1024 * 100;

        /// <summary>
        /// 使用share memery
        /// </summary>
        public static string update()
        {
            try
            {
                if (mmf == null) { mmf = new ShareMemery(); }
                // Init runs on every call, not only when the object is new. Any nonzero code is
                // returned as text.
                int code = mmf.Init(mapName, mmf_length);
                if (code != 0)
                {
                    return "ShareMemery create error(" + code + ")";
                }
            }
            catch (Exception Ex)
            {
                return "01" + Ex.Message;
            }

            try
            {

                // The read always covers the whole 102,400-byte map (1024 * 100), so the
                // serialized DrawInfo must fit within it.
                byte[] read_datas = new byte[mmf_length];
                mmf.Read(ref read_datas, 0, mmf_length);//读结构
                DrawInfo last = drawInfo;
                drawInfo = ShareMemery.DeserializeObject(read_datas) as DrawInfo;
                // The old images and fonts are freed only after the new object deserializes. If
                // deserialization throws, drawInfo still holds the old object.
                if (last != null) { foreach (var itm in last.Elements) { if (itm.image != null) { itm.image.Dispose(); } itm.text.ForEach(t => t.font.Dispose()); } }
                foreach (var itm in drawInfo.Elements)
                {
                    itm.imageData = GetByteImage(itm.image);
                }
            }
            catch (Exception Ex)
            {
                // Clearing mmf makes the next update create and initialise the mapping again.
                mmf.Close();
                mmf = null;

                return "02" + Ex.Message;
            }

            return "";
        }

        /// <summary>把Image转换为byte[]</summary>
        private static byte[] GetByteImage(Image img)
        {
            byte[] byteArray = null;

            if (img != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Bitmap bmp = new Bitmap(img);
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    byteArray = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(byteArray, 0, byteArray.Length);
                    bmp.Dispose();
                }
            }
            return byteArray;
        }
    }
}
