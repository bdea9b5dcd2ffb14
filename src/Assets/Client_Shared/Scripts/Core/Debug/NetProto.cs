/*
 * Message kinds for a debug network protocol, numbered implicitly from Test = 0.
 */
namespace UDB
{
    /// <summary>
    /// Internal to its assembly. Reordering these members changes every later value.
    /// </summary>
    internal enum NetProto
    {
        Test,
        Report,
        ListClient,
        Connect,
        GetChildren,
        SetActive,
        GetComponents,
        SetComponentField,
        PushLog,
        Screenshot,
        Script,
        BinFile,
        OpenPath
    }
}
