/*
 * Serves as an IObjectFilter for Oracle by supplying the Oracle provider id, a container key made
 * from that id's string form, a data connection and two string lists. The constructor gives both
 * lists new empty List instances, so Owners and ObjectTypes are non-null unless a caller later
 * sets them to null.
 */
using System;
using System.Collections.Generic;
using Devart.DbForge;
using ObjectFiltering;


namespace App.Providers.Oracle
{
	internal class OracleConnectionOptions : IObjectFilter
	{
		private IDataConnectionSupport connectionSupport;

		private IList<string> owners;

		private IList<string> objectTypes;

		public OracleConnectionOptions()
		{
			ExcludedNames(new List<string>());
			IncludedNames(new List<string>());
		}

		public Guid ProviderId()
		{
			return Devart.DbForge.Constants.OracleProviderId;
		}

		public string GetContainerKey()
		{
			return ProviderId().ToString();
		}

		public IDataConnectionSupport DataConnection()
		{
			return this.connectionSupport;
		}

		public void ConnectionSupport(IDataConnectionSupport a)
		{
			this.connectionSupport = a;
		}

		public IList<string> Owners()
		{
			return this.owners;
		}

		/// <summary>
		/// Replaces the list returned by Owners; the list is stored as given, not copied.
		/// </summary>
		public void IncludedNames(IList<string> value)
		{
			this.owners = value;
		}

		public IList<string> ObjectTypes()
		{
			return this.objectTypes;
		}

		/// <summary>
		/// Replaces the list returned by ObjectTypes; the list is stored as given, not copied.
		/// </summary>
		public void ExcludedNames(IList<string> value)
		{
			this.objectTypes = value;
		}
	}
}
