/*
 * Declares a QuataBex command type whose fixed creation GUID is shared by all instances and handed
 * to the base constructor.
 */
namespace CytaVik.QuataBex
{
    public class ValviviaPPCommand : QuataBex
    {
        static System.Guid m_StaticCreationGUID = new System.Guid("42f3ee90-4809-4ffa-a439-1ba1a1502a02");
        public static System.Guid MyCreationGUID
        { get { return m_StaticCreationGUID; } }

        /// <summary>
        /// Each instance made this way gets a random instance GUID, a null command manager and an
        /// empty ID.
        /// </summary>
        public ValviviaPPCommand()
            : this(System.Guid.NewGuid(), null, "")
        {
        }
        public ValviviaPPCommand(System.Guid i_InstanceGUID, CytaVik.Toolkit.Command.ICommandManager i_CmdMgr, string i_ID)
            : base(m_StaticCreationGUID, i_InstanceGUID, i_CmdMgr, i_ID)
        {
        }
    }
}
