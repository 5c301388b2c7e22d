using System;

namespace GoogleMobileAds.Api {
    /// <summary>
    /// A class that holds information used for server side verification.
    /// </summary>
    public class ServerSideVerificationOptions {
        /// <summary>
        /// Only Build can create an instance; the values are copied from the builder at that
        /// moment, so later builder calls do not change options already built.
        /// </summary>
        private ServerSideVerificationOptions(ServerSideVerificationOptions.Builder builder) {
            this.UserId = builder.UserId;
            this.CustomData = builder.CustomData;
        }

        /// <summary>
        /// Gets userId value.
        /// </summary>
        /// <remarks>Automatically URL encoded.</remarks>
        public String UserId { get; private set; }

        /// <summary>
        /// Gets custom reward string.
        /// </summary>
        /// <remarks>Automatically URL encoded.</remarks>
        public String CustomData { get; private set; }

        /// <summary>
        /// ServerSideVerificationOptions builder static inner class.
        /// </summary>
        public class Builder {
            /// <summary>
            /// Gets userId value.
            /// </summary>
            /// <remarks>Automatically URL encoded.</remarks>
            internal String UserId { get; private set; }

            /// <summary>
            /// Gets custom reward string.
            /// </summary>
            /// <remarks>Automatically URL encoded.</remarks>
            internal String CustomData { get; private set; }

            /// <summary>
            /// Sets the userId for server side verification.
            /// </summary>
            /// <remarks>Automatically URL encoded.</remarks>
            /// <param name="userId"> for server side verification.</param>
            /// <returns>ServerSideVerificationOptions builder.</returns>
            public ServerSideVerificationOptions.Builder SetUserId(String userId) {
                // Returns the same builder so calls can be chained; the value is stored as given,
                // including null.
                this.UserId = userId;
                return this;
            }

            /// <summary>
            /// Sets the custom reward string for server side verification.
            /// </summary>
            /// <remarks>Automatically URL encoded.</remarks>
            /// <param name="customData"> for server side verification.</param>
            /// <returns>ServerSideVerificationOptions builder.</returns>
            public ServerSideVerificationOptions.Builder SetCustomData(String customData) {
                this.CustomData = customData;
                return this;
            }

            /// <summary>
            /// Builds the server side verification information.
            /// </summary>
            /// <returns>The ServerSideVerificationOptions.</returns>
            public ServerSideVerificationOptions Build() {
                return new ServerSideVerificationOptions(this);
            }
        }
    }
}
