/*
 * Serializable data contract carrying one rectangle of image data (its position, size and raw
 * bytes) that the image upload service operations exchange.
 */
using System.Runtime.Serialization;

namespace ImageServiceLib
{
    // データ コントラクトを使用して、サービス操作に渡される複合型を定義します。
    [DataContract(Namespace = "http://www.sample-site.example/wcf/example/reliablemessaging/testbed/data")]
    public class ImageBlock
    {
        private int _X;
        private int _Y;
        private int _Width;
        private int _Height;
        private byte[] _Data;

        /// <summary>
        /// Stores every argument as given without checks; the data array reference is kept rather
        /// than copied, so later changes by the caller show through.
        /// </summary>
        public ImageBlock(int x, int y, int width, int height, byte[] data)
        {
            _X = x;
            _Y = y;
            _Width = width;
            _Height = height;
            _Data = data;
        }

        /// <summary>
        /// IsRequired makes deserialization fail when a message lacks this member, and the same
        /// holds for every member below.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        [DataMember(IsRequired = true)]
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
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
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
    }
}
