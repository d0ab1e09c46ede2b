namespace Modbus
{
    /// <summary>
    /// Result code of one transaction. The masters return success, failure or exception; the
    /// RMM_ and NO_ names are the same values under the names the data centers read.
    /// </summary>
    public enum RX_CODE
    {
        success,
        failure,
        exception,
        socket_error,
        socket_unable_to_connect,
        invalid_write_count,
        port_locked,
        sd_read_block_fail,
        sd_write_block_fail,

        RMM_OK = success,
        RMM_NORESPONSE = failure,
        RMM_EXCEPTION = exception,
        NO_ERROR = success,
        ERROR = failure,
        NO_RESP = exception
    }
}
