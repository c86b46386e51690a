using System;
using System.Linq;

using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    internal class CADSelectUpdateCommentMP : CADSelectionCommand, ICADSelectionCommentMP
    {
        string Comment { get; set; }
        BasicPointInfo Point { get; set; }
        bool UpdateOnly { get; set; }

        public CADSelectUpdateCommentMP(BasicPointInfo point, string comment, bool UpdateOnly = false)
        {
            Comment = comment;
            Point   = point;
            this.UpdateOnly = UpdateOnly;
        }

        static string ReplaceIdOnComment(string originalT1, string newID, bool updateOnly = false)
        {
            string updatedT1 = originalT1;
            // The search for "MP " ignores case, and the ID is inserted right after it. For
            // example, "mp 12 hole" with ID 7 gives "mp 7 hole".
            if (originalT1.ToUpper().Contains("MP "))
            {
                int indexMP = originalT1.ToUpper().IndexOf("MP ", StringComparison.Ordinal) + 3;
                string part1 = originalT1.Substring(0, indexMP);

                int indexAfterId = originalT1.IndexOf(" ", indexMP, StringComparison.Ordinal);
                string part3 = "";
                // Text after the old ID, starting at the space that follows it, is kept whenever
                // such a space exists.
                if(indexAfterId >= 0)
                    part3 = originalT1.Substring(indexAfterId);

                updatedT1 = part1 + newID + part3;
            }
            else if (!updateOnly)
            {
                // A comment without "MP " gets the prefix only when updateOnly is false.
                updatedT1 = "MP " + newID + " " + originalT1;
            }
            
            return updatedT1;
        }

        void UpdateComment(bool updateOnly)
        {
            string originalT1 = Command.Get<string>(Comment);
            string newID = Command.Get<string>(Point.Id);
            string newT1 = ReplaceIdOnComment(originalT1, newID, updateOnly);

            // The comment is written only when it changed, which avoids needless dictionary sets.
            if (newT1 != originalT1)
            {
                Command.Set(Comment, newT1);
            }
        }

        /// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>True if the command is successfully. </returns>
        public override bool DoExecute()
        {
            // Nothing happens unless the CADSettings option is enabled; the same gate applies to
            // UpdateCommentMP.
            if(Command.CADSettings.UpdateCommentMP)
            {
                UpdateComment(UpdateOnly);
            }

			return true;
        }

        public void UpdateCommentMP(bool updateOnly)
        {
            if (Command.CADSettings.UpdateCommentMP)
            {
                UpdateComment(updateOnly);
            }
        }

        /// <summary>
		/// Creates an XML serializable object.
		/// </summary>
        /// <returns>XmlAddToList if there is a dependency for the command; null otherwise. </returns>
        public override XmlAddToList ToSerializable()
        {
			// Returning null leaves this command out of the serialized list.
			return null;
        }
    }
}
