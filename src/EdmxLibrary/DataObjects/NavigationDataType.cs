  
  /*
   * Names a navigation type by Name and Namespace, with an abstract flag.
   */
  namespace EdmxLibrary.DataObjects
  {
      public class NavigationDataType
      {
          public bool IsAbstract { get; set; }
  
  
          public string Name { get; set; }
  
  
          public string Namespace { get; set; }
      }
  }
