/*
 * Status codes start at NO_ERR = 1, and each later member is one higher.
 */
namespace pyno
{
    public enum PynoErrCode
    {
        NO_ERR = 1,
        UNKNOWN_ERR,
        NOMEM_ERR,
        INVAL_ERR,
        LOGIN_FAILED,
        PROCESS_FAILED,
    }
}
