using System;

namespace WELDEREX.SIOT.Client
{
    /// <summary>
    /// Pluggable logger. Callers can check the IsEnable flags before building costly messages, and
    /// each level pairs a message template with its arguments.
    /// </summary>
    public interface ISiotClientLogger
    {
        #region 日志接口
        /// <summary>
        /// 是否记录Trace
        /// </summary>
        bool IsEnableTrace { get; }
        /// <summary>
        /// 记录Trace
        /// </summary>
        /// <param name="message"></param>
        void LogTrace(string message,params object[] args);

        /// <summary>
        /// 是否记录Info
        /// </summary>
        bool IsEnableInfo { get; }
        /// <summary>
        /// 记录Info
        /// </summary>
        /// <param name="message"></param>
        void LogInfo(string message, params object[] args);

        /// <summary>
        /// 是否记录Warn
        /// </summary>
        bool IsEnableWarn { get; }
        /// <summary>
        /// 记录Warn
        /// </summary>
        /// <param name="message"></param>
        void LogWarn(string message, params object[] args);

        /// <summary>
        /// Overload that attaches an exception to a warning.
        /// </summary>
        void LogWarn(Exception exception, string message, params object[] args);

        /// <summary>
        /// 是否记录Error
        /// </summary>
        bool IsEnableError { get; }
        /// <summary>
        /// 记录Error
        /// </summary>
        /// <param name="message"></param>
        void LogError(string message,params object[] args);


        /// <summary>
        /// Overload that attaches an exception to an error.
        /// </summary>
        void LogError(Exception exception, string message, params object[] args);
        #endregion
    }

}
