/*
 * Event data holding a message string and an EventCode value, both readable and replaceable after
 * construction through public properties.
 */
using System;

namespace Cyvatix.Tools
{
    public class RecipeImporterEventArgs : EventArgs
    {
        public enum EventCode
        {
            None,
            ServingsParseError,
            QuantityParseError,
            DataSourceError
        }

        private String message;
        public String Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        private EventCode evCode;
        public EventCode EvCode
        {
            get
            {
                return this.evCode;
            }
            set
            {
                this.evCode = value;
            }
        }

        /// <summary>
        /// Chains to the two-argument constructor, so a message-only event gets EventCode.None.
        /// </summary>
        public RecipeImporterEventArgs(String message) : this(message, EventCode.None)
        {

        }

        /// <summary>
        /// Stores both values through the property setters without checks, so a null message is
        /// kept as null.
        /// </summary>
        public RecipeImporterEventArgs(String message, EventCode evCode)
        {
            this.Message = message;
            this.EvCode = evCode;
        }
    }
}
