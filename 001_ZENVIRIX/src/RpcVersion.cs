/// <summary>The client version that sign-in sends: the app's version and the patch data version.</summary>
public static class RpcVersion
{
	/// <summary>E.g. app 1.0.4 with patch data 1.3.7 gives "1.0.4_1.3.7".</summary>
	public static string MakeVersion(string patchVersion)
	{
		return AppConfig.GetBundleVersion() + "_" + patchVersion;
	}
}
