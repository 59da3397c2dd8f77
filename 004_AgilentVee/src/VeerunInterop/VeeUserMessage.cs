/*
 * Custom window message IDs, each offset from 0x0400, the Windows WM_USER base; MSG_MENUPICK, for
 * example, is 0x0401.
 */
namespace Agilent.Vee.VeerunInterop
{
    public static class VeeUserMessage
    {
        public const int MSG_MENUPICK = 0x0000 + 0x0400 + 0x0001;
        public const int MSG_HTTP_REQUEST_IMAGE = 0x0000 + 0x0400 + 0x0003;
        public const int MSG_HTTP_INTERNAL_ERROR = 0x0000 + 0x0400 + 0x0004;
        public const int MSG_KICK_COMPILER = 0x0000 + 0x0400 + 0x0005;
    }
}
