/*
 * Rebuilds the reference-measurement ("Bezug:") tail of a comment and writes the comment back.
 * RMeasComment holds dictionary keys; Set reads the type and the reference names through them.
 * SetComment then strips any old "Bezug:" tail, builds the new text with Text, and appends it
 * within the length limit through AddRMeasText. Set has to run before SetComment, since Text uses
 * the fields Set fills. CADSelectUpdateCommentRMeas runs both, in that order, on each execution
 * and has no XML form.
 */
using System;

using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class RMeasComment
    {
        /// <summary>
        /// Keys into the command dictionary; the public fields below hold the values Set reads
        /// through them.
        /// </summary>
        string m_Type;
        string m_RMeas;
        string m_RMeasX;
        string m_RMeasY;
        string m_RMeasZ;
        string m_MaxCommentLength;
        
        /// <summary>
        /// Type 1 uses one reference name for all three axes and type 2 uses one name per axis. Any
        /// other value leaves the names unchanged and makes Text return false.
        /// </summary>
        public int Type;
        public string RMeasX = "";
        public string RMeasY = "";
        public string RMeasZ = "";
        /// <summary>
        /// Used while no length key is given; the command constructors default that key to null.
        /// </summary>
        public int MaxCommentLength = 80;

        public RMeasComment(string Type, string RMeas, string RMeasX, string RMeasY, string RMeasZ, string MaxCommentLength)
        {
            m_Type = Type;
            m_RMeas = RMeas;
            m_RMeasX = RMeasX;
            m_RMeasY = RMeasY;
            m_RMeasZ = RMeasZ;
            m_MaxCommentLength = MaxCommentLength;
        }

        /// <summary>
        /// The keys array needs at least four entries, in the order: single reference, X, Y, Z.
        /// </summary>
        public RMeasComment(string type, string[] rMeasKeys, string maxCommentLength)
        {
            m_Type = type;
            m_RMeas = rMeasKeys[0];
            m_RMeasX = rMeasKeys[1];
            m_RMeasY = rMeasKeys[2];
            m_RMeasZ = rMeasKeys[3];
            m_MaxCommentLength = maxCommentLength;
        }

        public void Set(IQuataBex Command)
        {
            Type = Command.Get<int>(m_Type);
            if (Type == 1)
            {
                var rmeas = Command.Get<string>(m_RMeas).NameWithoutItem();
                // All three names share the single reference, but Text only reads RMeasX for type
                // 1.
                RMeasX = RMeasY = RMeasZ = rmeas;
            }
            else if (Type == 2)
            {
                RMeasX = Command.Get<string>(m_RMeasX).NameWithoutItem();
                RMeasY = Command.Get<string>(m_RMeasY).NameWithoutItem();
                RMeasZ = Command.Get<string>(m_RMeasZ).NameWithoutItem();
            }

            // Without a length key the limit stays 80, or whatever an earlier Set stored.
            if (!String.IsNullOrEmpty(m_MaxCommentLength))
                MaxCommentLength = Command.Get<int>(m_MaxCommentLength);
        }

        public void SetComment(IQuataBex Command, string CommentId)
        {
            // The old "Bezug:" part is removed first, so repeated runs replace the reference text
            // instead of stacking it. When Text finds no names, the stripped comment is still
            // written back.
            var comment = RemoveBezug(Command.Get<string>(CommentId));

            string s;
            if (Text(out s))
            {
                comment = AddRMeasText(comment, s);
            }
            
            Command.Set(CommentId, comment);
        }

        /// <summary>
        /// Adds each axis that has a name to the header and lists the names after it. For example,
        /// type 2 with X "A", Y empty and Z "C" gives "Bezug: XZ, A, C". Returns false when no name
        /// was added; the text is then just the header.
        /// </summary>
        public bool Text(out string NewRMeasText)
        {
            string sHeader = "Bezug: ";
            string sText = "";

            if (Type == 1)
            {
                if (!String.IsNullOrEmpty(RMeasX))
                {
                    sHeader += "XYZ";
                    sText += ", " + RMeasX;
                }
            }
            else if (Type == 2)
            {
                if (!String.IsNullOrEmpty(RMeasX))
                {
                    sHeader += "X"; 
                    sText += ", " + RMeasX; 
                }

                if (!String.IsNullOrEmpty(RMeasY))
                {
                    sHeader += "Y"; 
                    sText += ", " + RMeasY; 
                }

                if (!String.IsNullOrEmpty(RMeasZ))
                {
                    sHeader += "Z"; 
                    sText += ", " + RMeasZ; 
                }
            }

            NewRMeasText = sHeader + sText;

			return sText != "";
        }

        /// <summary>
        /// Appends the new text after one space (no space if the comment is empty) and cuts the
        /// comment's end so the total fits MaxCommentLength. For example, with limit 20, a
        /// 15-character comment and a 9-character text, 15+1+9=25 exceeds 20, so the comment is cut
        /// to 20-10=10 characters and the result is 20 long. If space plus text alone reach the
        /// limit, the comment is dropped and the space and full text are still appended.
        /// </summary>
        public string AddRMeasText(string Comment, string NewRmeasText)
        {
            string space = Comment != "" ? " " : "";

            if ((Comment + space + NewRmeasText).Length > MaxCommentLength)
            {
                int length = (MaxCommentLength - (space + NewRmeasText).Length);
                if( length > 0 )
                {
                    Comment = Comment.Substring(0, length);
                }
				else
				{
                    Comment = "";
				}
            }

            Comment += space + NewRmeasText;

            return Comment;
        }

        /// <summary>
        /// Cuts the comment at the first "BEZUG:" in any letter case and drops one space right
        /// before it. For example, "Hole 3 Bezug: X, A" gives "Hole 3". A comment starting with it
        /// becomes empty, and one without it is returned whole.
        /// </summary>
        public static string RemoveBezug(string Comment)
        {
            string sNewComment = "";            
            
            int iIndex = Comment.ToUpper().IndexOf("BEZUG:");

            if (iIndex > 0)
            {
                if (Comment[iIndex - 1] == ' ')
                    iIndex--;

                sNewComment = Comment.Substring(0, iIndex);
            }
            else if (iIndex < 0)
            {
                sNewComment = Comment;
            }
			else if (iIndex == 0)
			{
				sNewComment = "";
			}

            return sNewComment;
        }
    }

    /// <summary>
    /// CAD selection command that updates a comment with the reference measurement text
    /// </summary>
    class CADSelectUpdateCommentRMeas : CADSelectionCommand, ICADSelectionCommentRMeas
    {
        private string m_Comment;
        private RMeasComment RMeasComment;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="comment">Key of the comment in the dictionary</param>		
        public CADSelectUpdateCommentRMeas(string comment, string type, string[] rMeasKeys, string maxCommentLength = null)
		{   
            this.m_Comment = comment;
            RMeasComment = new RMeasComment(type, rMeasKeys, maxCommentLength);
		}

        public CADSelectUpdateCommentRMeas(string Comment, string Type, string RMeas, string RMeasX, string RMeasY, string RMeasZ, string MaxCommentLength = null)
        {
            this.m_Comment = Comment;
            RMeasComment = new RMeasComment(Type, RMeas, RMeasX, RMeasY, RMeasZ, MaxCommentLength);
        }
		
		/// <summary>
		/// Overriden method that executes the command.
		/// </summary>
		/// <returns>True. </returns>
		public override bool DoExecute()
		{   
            /// Update the dictionary with the reference measurement comment
            RMeasComment.Set(Command);

            RMeasComment.SetComment(Command, m_Comment);
			
			return true;
		}
		
		/// <summary>
		/// Creates an XML serializable object.
		/// </summary>
        /// <returns>XmlAddToList if there is a dependency for the command; null otherwise. </returns>
		public override XmlAddToList ToSerializable()
		{
            // No XML form is produced for this command.
            return null;
		}
	}
}
