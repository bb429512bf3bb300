  /*
   * Holds a named container's entity and structure lists, both created empty in the constructor
   * and never replaced from outside.
   */
  using System.Collections.Generic;
  
  namespace EdmxLibrary.DataObjects
  {
      public class Container
      {
          public string Name { get; set; }
          public List<Entity> Entities { get; private set; }
          public List<Entity> Structures { get; private set; }
  
          public Container()
          {
              Entities = new List<Entity>();
              Structures = new List<Entity>();
          }
      }
  }
