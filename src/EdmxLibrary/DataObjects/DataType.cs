  
  /*
   * Describes a type by its Name and Namespace, plus a nullability flag.
   */
  namespace EdmxLibrary.DataObjects
  {
      public class DataType
      {
          public bool IsNullable { get; set; }
  
  
          public string Name { get; set; }
  
  
          public string Namespace { get; set; }
      }
  }
