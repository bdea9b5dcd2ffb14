/*
 * Request ids, response ids and response payload types for the docking module.
 */
namespace DockingModule
{
    public enum enumRequestID
    {
        /// <summary>
        /// RequestID_MAX is 7, one past the last real request id, which makes it an upper bound.
        /// </summary>
        RequestID_None,
        RequestID_GetData,
        RequestID_Login,
        RequestID_Charge,
        RequestID_Log,
        RequestID_PostData,
        RequestID_CheckPic,
        RequestID_MAX
    };

    public enum enumResponseID
    {
        ResponseID_Ready,
        ResponseID_Request,
    };

    public enum enumResponseType
    {
        ResponseType_String,
        ResponseType_Texture,
    }
};
