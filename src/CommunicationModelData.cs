using System;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Class to hold data for CommunicationModels
    /// </summary>
    public class CommunicationModelData
    {
        /// <summary>
        /// All five fields start as null and no setter validates, so any property may read back
        /// null until it is set; callers must check before use, and an empty string is stored as
        /// given.
        /// </summary>
        private string m_AssemblyName = null;
        private string m_ClassName = null;
        private string m_Version = null;
        private string m_DateCode = null;
        private string m_Name = null;

        /// <summary>
        /// Assembly the CommunicationModel resides in
        /// </summary>
        public string AssemblyName
        {
            // Plain pass-through with no trimming, copying or change notification; setting a
            // property does not touch any of the others.
            get { return m_AssemblyName; }
            set { m_AssemblyName = value; }
        }

        /// <summary>
        /// Full name of the CommunicationModel class
        /// </summary>
        public string ClassName
        {
            get { return m_ClassName; }
            set { m_ClassName = value; }
        }

        /// <summary>
        /// Version of the CommunicationModel
        /// </summary>
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Date code of the CommunicationModel
        /// </summary>
        public string DateCode
        {
            get { return m_DateCode; }
            set { m_DateCode = value; }
        }

        /// <summary>
        /// CommunicationModel name
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
