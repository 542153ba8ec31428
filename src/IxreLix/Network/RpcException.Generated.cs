using System;

namespace IxreLix.Network
{
    /// <summary>
    /// Representing an exception for RPC.
    /// </summary>
    public class RpcException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RpcException"/> class.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <param name="code">Error code.</param>
        /// <param name="message">Error message.</param>
        /// <param name="targetScene">An error occurs Encourage transition to the destination scene.</param>
        public RpcException(string errorType, int code, string message, string targetScene)
            : base(message ?? string.Empty)
        {
            // Code is stored as given here; only the overloads without a code use -1.
            ErrorType = errorType;
            TargetScene = targetScene;
            Code = code;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RpcException"/> class.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <param name="message">Error message.</param>
        /// <param name="targetScene">An error occurs Encourage transition to the destination scene.</param>
        public RpcException(string errorType, string message, string targetScene)
            : this(errorType, -1, message, targetScene)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RpcException"/> class.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <param name="message">Error message.</param>
        /// <param name="targetScene">An error occurs Encourage transition to the destination scene.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
        public RpcException(string errorType, string message, string targetScene, Exception innerException)
            : base(message ?? string.Empty, innerException)
        {
            // This overload sets fields itself because it must pass innerException to the base
            // constructor, so it cannot chain to the four-argument one.
            ErrorType = errorType;
            TargetScene = targetScene;
            // -1 marks an error that has no server error code, the same value the three-argument
            // overload uses.
            Code = -1;
        }

        /// <summary>
        /// Gets error type.
        /// </summary>
        public string ErrorType { get; private set; }

        /// <summary>
        /// Gets an error occurs Encourage transition to the destination scene.
        /// </summary>
        public string TargetScene { get; private set; }

        /// <summary>
        /// Gets error code.
        /// </summary>
        public int Code { get; private set; }
    }
} // namespace IxreLix.Network
