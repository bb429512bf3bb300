
namespace EdmxLibrary.DataObjects
{
    /// <summary>
    /// A scalar property of an entity.
    /// </summary>
    public class Scalar
    {
        public string Name { get; set; }


        public DataType ScalarType { get; set; }


        public bool IsKey { get; set; }


        public bool Nullable { get; set; }


        public bool Identity { get; set; }


        public bool ForeignKey { get; set; }
    }
}
