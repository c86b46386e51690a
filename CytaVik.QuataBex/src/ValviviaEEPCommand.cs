/*
 * Declares a QuataBex command type whose creation GUID is fixed for the class and exposed through
 * MyCreationGUID.
 */
namespace CytaVik.QuataBex
{
    public class ValviviaEEPCommand : QuataBex
    {
        static System.Guid m_StaticCreationGUID = new System.Guid("dbd1f039-1b16-4f4c-8d55-4a6112f8e90b");
        public static System.Guid MyCreationGUID
        { get { return m_StaticCreationGUID; } }

        /// <summary>
        /// The parameterless form creates a random instance GUID, passes no command manager and
        /// uses an empty ID.
        /// </summary>
        public ValviviaEEPCommand()
            : this(System.Guid.NewGuid(), null, "")
        {
        }
        public ValviviaEEPCommand(System.Guid i_InstanceGUID, CytaVik.Toolkit.Command.ICommandManager i_CmdMgr, string i_ID)
            : base(m_StaticCreationGUID, i_InstanceGUID, i_CmdMgr, i_ID)
        {
        }
    }
}
