/*
 * Defines the messages and service contract for uploading an image in pieces, plus a service that
 * forwards each call to one processor. A client sends BeginUploadImage with an ImageInfo, then
 * PutNextImageBlock once per block, then EndUploadImage. The service keeps no upload state of its
 * own; ordering and assembly are left to the static IImageProcess, which must be assigned through
 * Processor before any request arrives.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace ImageServiceLib
{
    [DataContract(Namespace = "http://www.sample-site.example/wcf/example/reliablemessaging/testbed/data")]
    public class ImageInfo
    {
        private string _Name;
        private int _Width;
        private int _Height;
        private int _PixelFormat;
        private int _BlockCount;

        /// <summary>
        /// Stores arguments as given; format becomes PixelFormat and count becomes BlockCount, and
        /// neither is checked.
        /// </summary>
        public ImageInfo(string name, int width, int height, int format, int count)
        {
            _Name = name;
            _Width = width;
            _Height = height;
            _PixelFormat = format;
            _BlockCount = count;
        }

        [DataMember(IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        [DataMember(IsRequired = true)]
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        [DataMember(IsRequired = true)]
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        [DataMember(IsRequired = true)]
        public int PixelFormat
        {
            get { return _PixelFormat; }
            set { _PixelFormat = value; }
        }
        [DataMember(IsRequired = true)]
        public int BlockCount
        {
            get { return _BlockCount; }
            set { _BlockCount = value; }
        }
    }

    [ServiceContract(Namespace = "http://www.sample-site.example/wcf/example/reliablemessaging/testbed")]
    public interface IImageService
    {
        [OperationContract]
        void BeginUploadImage(ImageInfo info);

        [OperationContract]
        void PutNextImageBlock(ImageBlock block);

        [OperationContract]
        void EndUploadImage();
    }

    /// <summary>
    /// Exceptions thrown by the processor reach clients with their details inside the returned
    /// fault.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class ImageService : IImageService
    {
        /// <summary>
        /// Static, so every service instance and concurrent call shares one processor; while it is
        /// null, each operation throws NullReferenceException.
        /// </summary>
        private static IImageProcess ImageProcessor;

        public static IImageProcess Processor
        {
            get { return ImageProcessor; }
            set { ImageProcessor = value; }
        }

        #region IImageService Members

        /// <summary>
        /// Passes info straight through, with no check here that a previous upload was ended.
        /// </summary>
        public void BeginUploadImage(ImageInfo info)
        {
            ImageProcessor.SetImageInfo(info);            
        }

        public void PutNextImageBlock(ImageBlock block)
        {
            ImageProcessor.SetImageBlock(block);
        }

        public void EndUploadImage()
        {
            ImageProcessor.NotifyEnd();
        }
        #endregion
    }
}
