namespace IIS7
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using OsInfo;

    /// <summary>
    /// Defines the <see cref="StatisticsModel" />
    /// </summary>
    public class StatisticsModel
    {
        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the ApplictionId
        /// </summary>
        public int ApplictionId { get; set; }

        /// <summary>
        /// Gets or sets the StartAppDate
        /// </summary>
        public DateTime StartAppDate { get; set; }

        /// <summary>
        /// Gets or sets the CloseAppDate
        /// </summary>
        public DateTime? CloseAppDate { get; set; }

        /// <summary>
        /// Gets or sets the OperationDate
        /// </summary>
        public DateTime OperationDate { get; set; }

        /// <summary>
        /// Gets or sets the UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the UserId
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the UserLevel
        /// </summary>
        public int UserLevel { get; set; }

        /// <summary>
        /// Gets or sets the InternetIp
        /// </summary>
        public string InternetIp { get; set; }

        /// <summary>
        /// Gets or sets the InternalIp
        /// </summary>
        public string InternalIp { get; set; }

        /// <summary>
        /// Gets or sets the Identification
        /// </summary>
        public string Identification { get; set; }

        /// <summary>
        /// Gets or sets the Type
        /// </summary>
        public StatisticsType Type { get; set; }

        /// <summary>
        /// Gets or sets the De_scription
        /// </summary>
        public string De_scription { get; set; }

        /// <summary>
        /// Gets or sets the Error
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Gets the EnvironmentInfo
        /// </summary>
        public string EnvironmentInfo { get => (string)GetEnvironmentInfo(); }

        /// <summary>
        /// Gets or sets the AgentCode
        /// </summary>
        public string AgentCode { get; set; }

        /// <summary>
        /// Gets or sets the Atotal
        /// </summary>
        public int Atotal { get; set; }

        /// <summary>
        /// Reads the environment on every call, so each read of EnvironmentInfo builds a fresh
        /// description rather than a cached one. The result is returned as object and cast back to
        /// string by the property.
        /// </summary>
        internal static object GetEnvironmentInfo()
        {
            // The description comes from the OS full name, service pack and bitness, so two runs
            // on the same machine give the same text unless the system is updated between them.
            return OsInfoProvider.BuildEnvironmentInfo();
        }
    }
}
