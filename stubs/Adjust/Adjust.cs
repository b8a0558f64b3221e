// Stand-in for the Adjust attribution SDK's types (namespace com.adjust.sdk) that the project's IAdjust names.
namespace com.adjust.sdk
{
    public class AdjustConfig
    {
    }

    public class AdjustEvent
    {
    }
}
