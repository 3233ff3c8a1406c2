/*
 * Stores and queries each patient's comments in the "Comment" table of the shared DataBase
 * dataset, which is kept in an XML file. Rows are keyed by patient ID plus CommentID. SaveDatabase
 * and RevisePatientID reload the whole file first, edit it and write it back. ReadComments and
 * NewCommentID search the dataset as it last stood in memory. Argument.gCommentTemp is shared
 * scratch: SaveDatabase reads the fields to store from it, while ReadComments and
 * CheckMarryCommentsIndex overwrite it.
 */
using System;
using System.Collections;
using System.Data;

namespace vallerix.AA3_0.ProjectOperation
{
    public class CommentManager
    {
        /// <summary>
        /// ReadComments clears and refills this same instance, so any holder of the reference sees
        /// the new contents.
        /// </summary>
        public static ArrayList marryComments = new ArrayList();

        public static ArrayList arryComments
        {
            get
            {
                return marryComments;
            }
        }
        public static DataSet gDS = new DataSet("AA3_0");
        public CommentManager()
        {

        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted DataTable.Select literal. For
        /// example, a'b becomes a''b. Null turns into "", so the filter matches an empty ID.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void SaveDatabase(enumSaveStyle thisEnumSaveStyle)//save comment right now
        {
            // Clearing and rereading the file drops any unsaved in-memory changes to the dataset
            // before this edit.
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable commentTable;
            commentTable = DataBase.gDS.Tables["Comment"];

            String StrSearch = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
            // CommentID is numeric, so it goes into the filter without quotes.
            StrSearch = StrSearch + " AND CommentID = " + Argument.gCommentTemp.CommentID.ToString();
            DataRow[] rows = commentTable.Select(StrSearch);
            int i = rows.GetLength(0);
            DataRow row;
            row = commentTable.NewRow();

            switch (thisEnumSaveStyle)//create a new comment
            {
                case enumSaveStyle.Insert:
                    // Insert adds the row without checking the matches found above, and its
                    // comment text starts empty.
                    row["ID"] = Argument.gPatient.SelectedID;
                    row["CommentID"] = Argument.gCommentTemp.CommentID;
                    row["Degree"] = Argument.gCommentTemp.Degree;
                    row["StartDate"] = Argument.gCommentTemp.DayStart;
                    row["EndDate"] = Argument.gCommentTemp.DayEnd;
                    row["Comment"] = "";
                    commentTable.Rows.Add(row);
                    break;
                case enumSaveStyle.Update:
                    // The edited row replaces the old one only when exactly one match exists; zero
                    // or several matches leave the table as it was. The replacement is added at
                    // the end of the table.
                    if (i == 1)//如果不是0的话，就可以更新数据
                    {
                        commentTable.Rows.Remove(rows[0]);
                        row["ID"] = Argument.gPatient.SelectedID;
                        row["CommentID"] = Argument.gCommentTemp.CommentID;
                        row["Degree"] = Argument.gCommentTemp.Degree;
                        row["StartDate"] = Argument.gCommentTemp.DayStart;
                        row["EndDate"] = Argument.gCommentTemp.DayEnd;
                        row["Comment"] = Argument.gCommentTemp.Inf;//save override
                        commentTable.Rows.Add(row);
                    }
                    break;
                case enumSaveStyle.Delete:
                    if (i == 1)//如果没有就不存在删除了
                    {
                        commentTable.Rows.Remove(rows[0]);
                    }
                    break;
                default:
                    break;
            }
            // Runs for every save style, including None.
            DataBase.WriteIntoXml();
        }

        //根据病人的ID号更改备忘录中病人的ID号
        public static void RevisePatientID(enumModifyAction ModifyAction)
        {
            // Moves every comment of the patient under SelectedID to gPatient.ID when the action
            // is Update. Any other action deletes them. The file is written only when at least one
            // row is found.
            DataBase.gDS.Clear();
            DataBase.gDS.ReadXml(DataBase.DBFilePath, XmlReadMode.ReadSchema);
            DataTable CommentTable = DataBase.gDS.Tables["Comment"];
            string SearchStr = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
            DataRow[] Rows = CommentTable.Select(SearchStr);

            DataRow ModifyRow;
            ModifyRow = CommentTable.NewRow();

            if (Rows.GetLength(0) > 0)
            {
                // Rows is a snapshot array from Select, so removing rows from the table does not
                // shift its entries.
                for (int i = 0; i < Rows.GetLength(0); i++)
                {
                    Argument.gComment2.CommentID = Convert.ToInt32(Rows[i]["CommentID"]);
                    Argument.gComment2.Degree = Convert.ToInt16(Rows[i]["Degree"]);
                    Argument.gComment2.DayStart = Convert.ToDateTime(Rows[i]["StartDate"]);
                    Argument.gComment2.DayEnd = Convert.ToDateTime(Rows[i]["EndDate"]);
                    Argument.gComment2.Inf = Rows[i]["Comment"].ToString();
                    CommentTable.Rows.Remove(Rows[i]);
                    if (ModifyAction == enumModifyAction.Update)
                    {
                        ModifyRow["ID"] = Argument.gPatient.ID;
                        ModifyRow["CommentID"] = Argument.gComment2.CommentID;
                        ModifyRow["Degree"] = Argument.gComment2.Degree;
                        ModifyRow["StartDate"] = Argument.gComment2.DayStart;
                        ModifyRow["EndDate"] = Argument.gComment2.DayEnd;
                        ModifyRow["Comment"] = Argument.gComment2.Inf;
                        CommentTable.Rows.Add(ModifyRow);
                        // A fresh row is needed after each Add, because a DataRow can belong to a
                        // table only once.
                        ModifyRow = CommentTable.NewRow();
                    }
                }
                DataBase.WriteIntoXml();
            }
        }
        public static ArrayList ReadComments()//read comments to comment mangemeng
        {
            DataTable dt = DataBase.gDS.Tables["Comment"];
            String StrSearch = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
            String StrSort = "StartDate ASC";
            // The results are sorted by start date, so the list is in date order.
            DataRow[] rows = dt.Select(StrSearch, StrSort);

            marryComments.Clear();
            int i = rows.GetLength(0);

            for (int j = 0; j < i; j++)
            {
                Argument.gCommentTemp.CommentID = Convert.ToInt32(rows[j]["CommentID"]);
                Argument.gCommentTemp.DayStart = Convert.ToDateTime(rows[j]["StartDate"]);
                Argument.gCommentTemp.DayEnd = Convert.ToDateTime(rows[j]["EndDate"]);
                Argument.gCommentTemp.Degree = Convert.ToInt16(rows[j]["Degree"]);
                Argument.gCommentTemp.Inf = rows[j]["Comment"].ToString();
                // Each item added is a copy of gCommentTemp taken at that moment, as CommentInf
                // is a value type.
                marryComments.Add(Argument.gCommentTemp);
            }
            return marryComments;
        }

        public static void ReSetCommentManager()
        {
            ReadComments();
        }

        /// <summary>
        /// Returns the last index whose CommentID matches. With no match it returns Count - 1, and
        /// -1 for an empty list. For example, IDs [3,7,9] give 1 for 7 and 2 for 5. The parameter
        /// hides the static field, and gCommentTemp ends up holding the list's last item.
        /// </summary>
        public static int CheckMarryCommentsIndex(int intCommentID, ArrayList marryComments)
        {
            int i = marryComments.Count - 1;
            for (int j = 0; j < marryComments.Count; j++)
            {
                Argument.gCommentTemp = (CommentInf)marryComments[j];
                if (Argument.gCommentTemp.CommentID == intCommentID)
                {
                    i = j;
                }
            }
            return i;
        }

        /// <summary>
        /// Returns the smallest non-negative CommentID that the patient does not use, probing 0 to
        /// 99998 with one Select each. For example, existing IDs 0, 1 and 3 give 2. A patient with
        /// no comments gets 0, and the probing ends at 99999 if every ID is used.
        /// </summary>
        public static int NewCommentID()
        {
            int i = 0;
            DataTable dt = DataBase.gDS.Tables["Comment"];
            String StrSearch = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
            DataRow[] rows = dt.Select(StrSearch);
            if (rows.GetLength(0) > 0)
            {
                for (i = 0; i < 99999; i++)
                {
                    StrSearch = " ID = '" + EscapeFilterValue(Argument.gPatient.SelectedID) + "'";
                    StrSearch = StrSearch + " AND CommentID = " + i.ToString();
                    rows = dt.Select(StrSearch);

                    if (rows.GetLength(0) == 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                i = 0;
            }
            return i;
        }
    };
}
