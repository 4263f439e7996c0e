using System;

/// <summary>
/// A product sold in the store.
/// </summary>
public class AVInAppID
{
	public string Name;
	public string AmazonID;
	
	/// <summary>
	/// A managed product is credited once however often the store reports it.
	/// </summary>
	public bool Managed;
	
	/// <summary>
	/// The reward, as the store screen shows it.
	/// </summary>
	public string Display;
	
	/// <summary>
	/// Empty until the store has told us the price.
	/// </summary>
	public string Price = string.Empty;
	
	public Action OnBought;
	
	public AVInAppID( string name, string amazonID, bool managed, string display )
	{
		Name = name;
		AmazonID = amazonID;
		Managed = managed;
		Display = display;
	}
}
