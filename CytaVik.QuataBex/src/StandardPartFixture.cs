using System.Xml.Serialization;
using CytaVik.Toolkit.Fixturing;
using System;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Represents both the data from the standard part and the corresponding fixture in the fixture tree.
    /// </summary>
    [Serializable]
    public class StandardPartFixture : Fixture
    {
        /// <summary>
        /// std must not be null, because its ID and fixture description are read in the base call
        /// before the body runs.
        /// </summary>
        public StandardPartFixture(Guid guid, StandardPartBase std)
            : base(guid, std.ID, std.GetFixtureDescription())
        {
            StandardPart = std;
        }

        public StandardPartBase StandardPart { get; private set; }
    }
}
