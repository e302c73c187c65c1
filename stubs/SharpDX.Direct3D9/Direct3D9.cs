// Stand-in for SharpDX.Direct3D9, the wrapper of the Direct3D 9 renderer, which no registry here serves
// and which is not rebuilt: only the types that DrawElement names, with nothing in them.
namespace SharpDX.Direct3D9
{
    public class Texture
    {
    }

    public class Font
    {
    }
}
