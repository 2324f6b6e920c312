/*
 * Unpacks a WebRPC operation response into named properties by looking up four fixed parameter
 * keys, and can print the result as one line.
 */
using ExitGames.Client.Photon;
using System;
using System.Collections.Generic;

namespace ExitGames.Client.Photon.LoadBalancing
{
    /// <summary>Container class for info about a WebRpc, including it's results.</summary>
    /// <remarks>
    /// Find out if it worked via HasErrors.
    /// All other values are only set if HasErrors is false.
    /// </remarks>
    public class WebRpcResponse
    {
        private const byte UriPathKey = 209;
        private const byte ReturnCodeKey = 207;
        private const byte ParametersKey = 208;
        private const byte DebugMessageKey = 206;

        /// <summary>Name of the WebRPC that was called. Same as parameter 209.</summary>
        public string Name { get; private set; }
        /// <summary>
        /// ReturnCode for the WebRPC, delivered by the remote server! Same as parameter 207.
        /// </summary>
        public int ReturnCode { get; private set; }
        /// <summary>
        /// Might be null or empty. When ReturnCode is != 0, check this for a debug message. Same as parameter 206.
        /// </summary>
        public string DebugMessage { get; private set; }
        /// <summary>Other key/values returned by the WebRPC. Same as parameter 208.</summary>
        public Dictionary<string, object> Parameters { get; private set; }


        /// <summary>
        /// Each TryGetValue overwrites value, with null when the key is absent, so reusing one
        /// variable cannot carry an old value forward. Missing or wrongly typed entries leave Name,
        /// Parameters and DebugMessage null.
        /// </summary>
        public WebRpcResponse(OperationResponse response)
        {
            object value;
            response.Parameters.TryGetValue(UriPathKey, out value);
            this.Name = value as String;
            response.Parameters.TryGetValue(ReturnCodeKey, out value);
            // The code arrives as a byte and is widened to int; an absent code becomes -1, which
            // no byte can be.
            this.ReturnCode = value == null ? -1 : (byte)value;
            response.Parameters.TryGetValue(ParametersKey, out value);
            this.Parameters = value as Dictionary<string, object>;
            response.Parameters.TryGetValue(DebugMessageKey, out value);
            this.DebugMessage = value as String;
        }

        /// <summary>Turns the response into an easier to read string.</summary>
        public string ToStringFull()
        {
            // The argument order puts the return code before the parameters, so a call named Save
            // returning 0 prints Save=0: followed by the parameter dictionary and the quoted debug
            // message.
            return string.Format("{0}={2}: {1} \"{3}\"", Name, SupportClass.DictionaryToString(this.Parameters), this.ReturnCode, this.DebugMessage);
        }
    }
}
