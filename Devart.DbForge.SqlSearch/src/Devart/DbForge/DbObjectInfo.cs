/*
 * Holds the identifying fields of one database object found by a search: database, schema, name,
 * type, and an optional owner object name and type. At construction it also builds a qualified
 * full name from them through an ISchemaObjectNameConverter. Every field is readonly and set once,
 * and the properties only return them. FullName is therefore fixed when the instance is created.
 * FindObjectResult wraps one instance and uses FullName and the types to look the object up again.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Devart.DbForge
{
  public class DbObjectInfo
  {
    private readonly string _name;
    private readonly string _schema;
    private readonly string _database;
    private readonly string _dbType;
    private readonly string _ownerObjectName;
    private readonly string _ownerObjectType;
    private readonly string _fullName;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DbObjectInfo(string database, string schema, string name, string dbType, string ownerObjectName, string ownerObjectType, ISchemaObjectNameConverter nameConverter)
    {
      _database = database;
      _schema = schema;
      _name = name;
      _dbType = dbType;
      _ownerObjectName = ownerObjectName;
      _ownerObjectType = ownerObjectType;

      // Each part is passed through Validate with NameOnly before being joined. Name, Schema and
      // Database still return the raw, unvalidated values.
      string objName = nameConverter.Validate(name, ValidateOptions.NameOnly);
      string dbName = nameConverter.Validate(database, ValidateOptions.NameOnly);
      // The full name is built with up to two Build calls. Example: database D, schema S, name N
      // and no owner give Build([Build([D, S]), N]). With an empty or null schema the database
      // part alone starts the chain, giving Build([D, N]).
      if (!String.IsNullOrEmpty(schema))
      {
        string schName = nameConverter.Validate(schema, ValidateOptions.NameOnly);
        _fullName = nameConverter.Build(new string[] { dbName, schName });
      }
      else
      {
        _fullName = dbName;
      }

      // A non-empty owner object name goes between the prefix and the object's own name, e.g.
      // Build([Build([D, S]), O, N]). The owner type is stored but takes no part in the name.
      if (!String.IsNullOrEmpty(ownerObjectName))
      {
        string ownObjName = nameConverter.Validate(ownerObjectName, ValidateOptions.NameOnly);
        _fullName = nameConverter.Build(new string[] { _fullName, ownObjName, objName });
      }
      else
      {
        _fullName = nameConverter.Build(new string[] { _fullName, objName });
      }
    }

    public string Name
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _name;
      }
    }

    public string Schema
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _schema;
      }
    }

    public string Database
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _database;
      }
    }

    public string DbType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _dbType;
      }
    }

    public string OwnerObjectName
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _ownerObjectName;
      }
    }

    public string OwnerObjectType
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _ownerObjectType;
      }
    }

    public string FullName
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return _fullName;
      }
    }
  }
}
