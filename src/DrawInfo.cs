/*
 * Defines the serializable data that XhrHero.update reads back from shared memory. A DrawInfo
 * holds a message, a seconds string, visibility and debug flags, and a list of Avator entries.
 * Each Avator has an image, a scale value, a position, a size and its own list of avator_text
 * labels. [Serializable] lets the whole object graph pass through binary serialization as one
 * unit.
 */
using System;
using SharpDX.Direct3D9;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace Capture
{
    [Serializable]
    public class DrawElement
    {
        public int width;
        public int height;
        public int x;
        public int y;
        public System.Drawing.Color color;
        public String text;
        public Texture texture = null;
        public Font font = null;
    }

    [Serializable]
    public class avator_text
    {
        public string text;
        public System.Drawing.Color color = System.Drawing.Color.White;
        public int x = 0;
        public int y = 0;
        public int index = 0;
        /// <summary>
        /// Each label gets its own font object at size 12. The two-argument constructor replaces it
        /// with the same family at font_size.
        /// </summary>
        public System.Drawing.Font font = new System.Drawing.Font("微软雅黑", 12);

        public avator_text(int index)
        {
            this.index = index;
        }

        public avator_text(int index, float font_size)
        {
            this.index = index;
            font = new System.Drawing.Font("微软雅黑", font_size);
        }
    }

    [Serializable]
    public class Avator
    {
        public System.Drawing.Image image;
        /// <summary>
        /// Stays null until XhrHero.update fills it with a BMP encoding of image after
        /// deserialization.
        /// </summary>
        public byte[] imageData = null;
        public float bit = 1f;
        public int x = 0;
        public int y = 0;
        public int width = 0;
        public int height = 0;
        public List<avator_text> text = new List<avator_text>();
        public int index = 0;

        public Avator(int index)
        {
            this.index = index;
        }

    }

    [Serializable]
    public class DrawInfo
    {
        public DrawInfo()
        { }
        public string message = "";
        public string seconds = "";
        public bool visible = true;
        public bool debug = false;
        public List<Avator> Elements = new List<Avator>();
    }
}
