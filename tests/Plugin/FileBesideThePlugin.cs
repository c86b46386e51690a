using System;
using System.IO;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// A file beside the plug-in (ESF.dll) that a test writes or deletes: Dispose puts back its
    /// content, or its absence, whatever the test's outcome.
    /// </summary>
    internal sealed class FileBesideThePlugin : IDisposable
    {
        public readonly string FullName;
        private readonly byte[] m_Content;

        public FileBesideThePlugin(string name)
        {
            FullName = Path.Combine(Path.GetDirectoryName(typeof(CytaVik.QuataBex.QuataBex).Assembly.Location), name);
            m_Content = File.Exists(FullName) ? File.ReadAllBytes(FullName) : null;
        }

        public void Dispose()
        {
            if (m_Content != null)
                File.WriteAllBytes(FullName, m_Content);
            else
                File.Delete(FullName);
        }
    }
}
