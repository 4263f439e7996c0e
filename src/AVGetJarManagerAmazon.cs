/// <summary>
/// Amazon purchase manager whose MakePurchase ignores the index and does nothing.
/// </summary>
public class AVGetJarManagerAmazon : AVGetJarManager
{
	public override void MakePurchase( int index )
	{
	}
}
