// Stand-in for the ZenvoNia host SDK: optional interfaces a command may implement.
using System.Collections.Generic;

namespace CytaVik.Toolkit.Command.Optional
{
    /// <summary>
    /// A command that generates internal commands and holds them.
    /// </summary>
    public interface IInternalCommandContainer
    {
        List<IToolkitCommand> CurrentInternalCommands { get; }
    }
}
