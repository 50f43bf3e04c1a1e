/*
 * Base class for the DAOs. It keeps a private reference to the parsed economy data that each DAO
 * passes in.
 */
using UnityEngine;
using System;

[Serializable]
public class GenericDAO {
	#region ATTRIBUTES
	private EconomyBO economyData;
	#endregion
	#region CONSTRUCTORS
	public GenericDAO (EconomyBO economyData) {
		this.economyData = economyData;
	}
	#endregion
} // class
