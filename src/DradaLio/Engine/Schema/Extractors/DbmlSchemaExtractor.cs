  /*
   * Turns a LINQ to SQL .dbml file or an Entity Framework .edmx file into a Database of Table and
   * Column objects, and filters those tables for callers. Extract picks the reader by file ending.
   * The dbml path loads the XML into a DbmlDataSet and walks table, type, column and association
   * rows in that order. The edmx path walks the first parsed container's entities and properties.
   * Callers reach the class only through the lazily created Instance.
   */
  using System;
  using System.Collections.Generic;
  using System.Data.Linq.Mapping;
  using System.Linq;
  using DradaLio.Engine.Components;
  using DradaLio.Engine.Configuration;
  using DradaLio.Engine.Schema.DataSchema;
  
  namespace DradaLio.Engine.Schema.Extractors
  {
      public class DbmlSchemaExtractor
      {
          protected const string True = "true";
          protected const string False = "false";
  
          private static DbmlSchemaExtractor _instance;
          public static DbmlSchemaExtractor Instance
          {
              get { return _instance ?? (_instance = new DbmlSchemaExtractor()); }
          }
  
          private DbmlSchemaExtractor()
          {
          }
  
          /// <summary>
          /// Keeps plain tables that have no version column and at least one column checked on
          /// update, so a table whose columns all use UpdateCheck.Never is left out.
          /// </summary>
          public List<Table> GetUnupdatableTypes(List<Table> tables)
          {
              return tables.Where(x => x.TableType == TableType.Table)
                  .Where(x => !x.Columns.Any(y => y.IsVersion))
                  .Where(x => x.Columns.Any(y => y.UpdateCheck != UpdateCheck.Never))
                  .ToList();
          }
  
          public List<Table> GetCamelNamedTypes(List<Table> tables)
          {
              return tables.Where(x => x.TableType == TableType.Table)
                  .Where(x => x.Columns.Any(y => y.IsCamelName))
                  .ToList();
          }
  
          public Database Extract(string filePath)
          {
              // The ending is tested case-insensitively and without a dot, so "Model.DBML" is read
              // as dbml, and any other ending throws.
              if (filePath.ToLower().EndsWith("dbml"))
                  return ExtractDbml(filePath);
              if (filePath.ToLower().EndsWith("edmx"))
                  return ExtractEdmx(filePath);
  
              throw new Exception("Extract");
          }
  
          private Database ExtractDbml(string dbmlPath)
          {
              var dataSet = new DbmlDataSet();
              dataSet.ReadXml(dbmlPath);
  
  
              var database = ExtractDatabase(dataSet);
              // Only the first Database row is read. Each Type row under a Table row becomes its
              // own Table named after the type. Columns are added before associations because
              // ExtractAssociation finds columns by name in table.Columns.
              foreach (var tableRow in dataSet.Database[0].GetTableRows())
              {
                  foreach (var typeRow in tableRow.GetTypeRows())
                  {
                      var table = ExtractTable(tableRow, typeRow, database);
  
                      foreach (var columnRow in typeRow.GetColumnRows())
                          ExtractColumn(columnRow, table);
  
                      foreach (var associationRow in typeRow.GetAssociationRows())
                          ExtractAssociation(associationRow, table);
                  }
              }
              return database;
          }
  
          private Database ExtractEdmx(string edmxPath)
          {
              // Only the first container returned by the parser is used, and its name serves as
              // both the database name and the DataContext.
              var container = EdmxLibrary.EdmxHelper.Parse(edmxPath)[0];
  
              var database = new Database(container.Name);
              database.DataContext = container.Name;
  
              foreach (var entity in container.Entities)
              {
                  var table = new Table(database, entity.Name);
                  foreach (var scalar in entity.GetProperties())
                  {
                      var column = new Column(table, scalar.Name);
                      column.Identity = scalar.Identity;
                      column.PrimaryKey = scalar.IsKey;
                      column.Nullable = scalar.Nullable;
                      column.ForeignKey = scalar.ForeignKey;
                      // Types are namespace-qualified, e.g. "System.Int32", which becomes
                      // "System.Int32?" for a nullable property when Utility.IsValueType accepts
                      // it.
                      column.Type = scalar.ScalarType.Namespace + "." + scalar.ScalarType.Name;
  
                      if (column.Nullable && Utility.IsValueType(column.Type))
                          column.Type += "?";
                  }
              }
              return database;
          }
  
          private void ExtractAssociation(DbmlDataSet.AssociationRow associationRow, Table table)
          {
              // Associations with no IsForeignKey value or the exact text "false" are skipped.
              // Otherwise each comma-separated ThisKey name, trimmed, flags its column, so
              // "OrderID, LineNo" marks two columns.
              if (associationRow.IsIsForeignKeyNull() || associationRow.IsForeignKey == False)
                  return;
              foreach (var token in associationRow.ThisKey.Split(','))
              {
                  var column = table.Columns.Find(x => x.Name == token.Trim());
                  column.ForeignKey = true;
              }
          }
  
          private void ExtractColumn(DbmlDataSet.ColumnRow columnRow, Table table)
          {
              // The Member name wins over the database Name when it is present.
              var column = new Column(table, columnRow.IsMemberNull() ? columnRow.Name : columnRow.Member);
              column.PrimaryKey = !columnRow.IsIsPrimaryKeyNull() && columnRow.IsPrimaryKey == True;
              // A primary key is never nullable, whatever CanBeNull says.
              column.Nullable = !column.PrimaryKey && columnRow.CanBeNull == True;
              column.Identity = columnRow.DbType.Contains("IDENTITY");
              column.IsVersion = !columnRow.IsIsVersionNull() && columnRow.IsVersion == True;
              // A missing UpdateCheck counts as Always. A present value must match an UpdateCheck
              // member name exactly, or Enum.Parse throws.
              column.UpdateCheck = (UpdateCheck)Enum.Parse(typeof(UpdateCheck), columnRow.IsUpdateCheckNull() ? "Always" : columnRow.UpdateCheck);
              column.Type = columnRow.Type;
  
              if (column.Nullable && Utility.IsValueType(column.Type))
                  column.Type += "?";
          }
  
          private Table ExtractTable(DbmlDataSet.TableRow tableRow, DbmlDataSet.TypeRow typeRow, Database database)
          {
              return new Table(database, typeRow.Name);
          }
  
          private Database ExtractDatabase(DbmlDataSet dataSet)
          {
              var database = new Database(dataSet.Database[0].Name);
              database.DataContext = dataSet.Database[0].Class;
              return database;
          }
      }
  }
