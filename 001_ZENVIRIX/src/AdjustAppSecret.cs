/// <summary>
/// The app secret that the Adjust attribution SDK signs with: its id and four info values, as
/// AdjustConfig.setAppSecret takes them.
/// </summary>
public class AdjustAppSecret
{
	public readonly long secretId;
	public readonly long info1;
	public readonly long info2;
	public readonly long info3;
	public readonly long info4;

	public AdjustAppSecret(long secretId, long info1, long info2, long info3, long info4)
	{
		this.secretId = secretId;
		this.info1 = info1;
		this.info2 = info2;
		this.info3 = info3;
		this.info4 = info4;
	}
}
