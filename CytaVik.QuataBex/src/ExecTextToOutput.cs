/*
 * Writes up to three text fields of a measured point to the output when internal commands are
 * requested; DoExecute changes nothing.
 */
using System;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;

namespace CytaVik.QuataBex
{
    class ExecTextToOutput : IExecutionToolkitCommand

    {
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        private MeasurePointInfo Point { set; get; }

        public ExecTextToOutput(MeasurePointInfo point)
        {
            Point = point;
        }

        public bool DoExecute()
        {
            return true;
        }

        /// <summary>
        /// T1, T2 and T3 are handled the same way. Each field is skipped if its key is absent from
        /// the data dictionary or its value is null or empty. Otherwise it is sent to output with
        /// its field name, "T1", "T2" or "T3", as the id.
        /// </summary>
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (CreatePCDCommand)
            {
                IDataDictionary ddb = Command;
                // Checking Contains first means a missing key is never read.
                if (ddb.Contains(Point.T1))
                {
                    string T1 = (string)(object)ddb.Get(Point.T1);
                    if (!string.IsNullOrEmpty(T1))

                    {
                        InternalCommandCreator.AddTextToOutput(true, T1, "T1");
                    }
                }
                if (ddb.Contains(Point.T2))
                {
                    string T2 = (string)(object)ddb.Get(Point.T2);
                    if (!string.IsNullOrEmpty(T2))
                    {
                        InternalCommandCreator.AddTextToOutput(true, T2, "T2");
                    }
                }
                if (ddb.Contains(Point.T3))
                {
                    string T3 = (string)(object)ddb.Get(Point.T3);
                    if (!string.IsNullOrEmpty(T3))
                    {
                        InternalCommandCreator.AddTextToOutput(true, T3, "T3");
                    }
                }
            }
        }
        public XmlAddToList ToSerializable()
        {
            // Only the point id is serialized; the text fields are read from the dictionary when
            // output is built.
            return (new XmlExecTextToOutput(Point.Id));
        }

    }
}
