
namespace EdmxLibrary.DataObjects
{
    /// <summary>
    /// A navigation property of an entity.
    /// </summary>
    public class Reference
    {
        public string Name { get; set; }
    }
}
