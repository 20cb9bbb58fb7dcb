/*
 * Abstract base for a named geographic place with an integer ID and a GeoPoint location.
 */
using System;
using System.Runtime.Serialization;

namespace Torbero.Domain.Models.Geography
{
	/// <summary>
	/// Under DataContract only members marked DataMember are serialized, and none are marked here.
	/// </summary>
	[Serializable]
	[DataContract]
	public abstract class Place
	{
		private int id;
		private GeoPoint location;
		private string name;


		public virtual int ID
		{
			get { return id; }
			set { id = value; }
		}


		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}

		public virtual GeoPoint Location
		{
			get { return location; }
			set { location = value; }
		}
	}
}
