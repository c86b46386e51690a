/*
 * Declares a QuataBex command type that passes one fixed creation GUID, shared by every instance
 * of this class, to the base class.
 */
namespace CytaVik.QuataBex
{
    public class ValviviaCommand : QuataBex
    {
        static System.Guid m_StaticCreationGUID = new System.Guid("8ff45bd4-2b03-4b13-b4eb-c2ef1c06178a");
        public static System.Guid MyCreationGUID
        { get { return m_StaticCreationGUID; } }

        /// <summary>
        /// Gives each new instance a random instance GUID, no command manager and an empty ID.
        /// </summary>
        public ValviviaCommand()
            : this(System.Guid.NewGuid(), null, "")
        {
        }
        public ValviviaCommand(System.Guid i_InstanceGUID, CytaVik.Toolkit.Command.ICommandManager i_CmdMgr, string i_ID)
            : base(m_StaticCreationGUID, i_InstanceGUID, i_CmdMgr, i_ID)
        {
        }
    }
}
