/*
 * Defines an exception type that carries no extra data. The protected constructor lets it be
 * rebuilt from serialized state.
 */
namespace ModuleSupport
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
