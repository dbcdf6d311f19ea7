/*
 * Receives an upload as image info, then blocks, then an end notice.
 */
namespace ImageServiceLib
{
    public interface IImageProcess
    {
        void SetImageInfo(ImageInfo info);
        void SetImageBlock(ImageBlock block);
        void NotifyEnd();
    }
}
