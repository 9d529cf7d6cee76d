// Stand-in for Unity's post-processing stack (not its code): the one call MaterialFactory makes.
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}
