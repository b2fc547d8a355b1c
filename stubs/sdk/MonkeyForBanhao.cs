// Stand-in for the publisher's licence-build SDK (MonkeyForBanhao): records what the game reports to it.
public class MonkeyForBanhao
{
    public static bool IsCreateRecordStoreOK;

    public static byte[] StreamDownloadData;

    public static void SaveStreamDownloadData(byte[] data)
    {
        StreamDownloadData = data == null ? null : (byte[])data.Clone();
    }
}
