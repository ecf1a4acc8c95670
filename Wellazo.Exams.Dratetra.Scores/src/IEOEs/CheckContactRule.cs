/*
 * Scores an address-book task by reading a rule text and then querying an Access database file
 * through the Jet OLE DB provider. Initliaze must run first: it fills Weight, File, Message, the
 * mail text and an optional group name from the declaration line, and the contact name from a
 * Name= line below it. Score then looks for exactly one contact whose name and e-mail contain
 * those texts. When a group name is given, that contact must also belong to a group of that name.
 * Score returns Weight on success and 0 otherwise.
 */
using Wellazo.Data;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    class CheckContactRule:Rule//联系人规则
    {
        /// <summary>
        /// |文件名|分值|描述信息|邮箱|组名
        /// 组名可以省略，省略时不判断联系人所在组。
        /// Name=联系人姓名
        /// </summary>
        public string Content
        {
            get;
            set;
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        private string Mail
        {
            get;
            set;
        }
        /// <summary>
        /// 姓名
        /// </summary>
        private string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 组名
        /// </summary>
        private string Groupname
        {
            get;
            set;
        }
        public override bool Initliaze(string content)
        {
            using (System.IO.StringReader sr = new System.IO.StringReader(content))
            {
                // #注释
                string comment;
                while ((comment = sr.ReadLine()) == string.Empty) ;
                // Blank lines before the comment line are skipped, and running out of text before
                // any non-blank line makes the rule invalid.
                if (comment == null)
                    return false;

                //声明信息
                string decl = null;
                while ((decl = sr.ReadLine()) == string.Empty) ;
                if (decl == null)
                    return false;
                // The line starts with '|', so field 0 is empty: "|a.mdb|5|msg|b@c|G" yields six
                // fields, giving file a.mdb, weight 5, message msg, mail b@c and group G.
                string[] declfs = decl.Split('|');
                int w;
                // At least five fields are needed, so the mail field must be present, though it
                // may be empty; a weight that does not parse also rejects the rule.
                if (declfs.Length >= 5 && int.TryParse(declfs[2], out w))
                {
                    Weight = w;
                    File = declfs[1];
                    Message = declfs[3];
                    Content=sr.ReadToEnd();
                    Mail = declfs[4];
                    // The group name is read only when there are exactly six fields.
                    if (declfs.Length == 6)
                        Groupname = declfs[5];
                }
                else
                    return false;

            }
            if (Content != null)
            {
                // Only CR LF separates entries here; lines without '=' are dropped, and a value is
                // the text between the first and second '=' only.
                string[] kvs = Content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var kvps = from v in kvs.Select(v => new { kv = v, kvp = v.Split('=') })
                           where v.kvp.Length > 1
                           select v.kvp;

                // A key that appears on two lines makes ToDictionary throw, and nothing in
                // Initliaze catches it.
                var dict = kvps.ToDictionary(o => o[0], o => o[1]);
                if (dict.ContainsKey("Name"))
                    Name = dict["Name"];
            }
            return true;
        }


        public override int Score()
        {
            string desfile = System.IO.Path.Combine(BasePath, File);
            if (!System.IO.File.Exists(desfile))
                return 0;
            string connectionString = string.Format("provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", desfile);
            using (OleDbConnection con = new OleDbConnection(connectionString))
            {
                try
                {
                    con.Open();

                    using (OleDbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "select I_recno from tbl_addresslist where 1=1";
                        if (Name != null)
                        {
                            // OLE DB placeholders are positional, so parameters must be added in
                            // the same order as their ? marks are appended.
                            cmd.CommandText += " and c_name like ?";
                            cmd.Parameters.AddWithValue("@name", "%" + Name + "%");
                        }
                        // An empty mail field is not null, so it still adds a condition, with the
                        // pattern %%.
                        if (Mail != null)
                        {
                            cmd.CommandText += " and C_EmailAddress like ?";
                            cmd.Parameters.AddWithValue("@mail", "%" + Mail + "%");
                        }
                        using (DataTable dt = DBHelper.FillDataSet(DBHelper.CreateDataAdapter<OleDbDataAdapter>(cmd), DBHelper.DisposeChain.DataAdapter).Tables[0])
                        {
                            // Zero matches and several matches both score 0, so the name and mail
                            // patterns must pick out a single contact.
                            if (dt.Rows.Count != 1)
                                return 0;
                            // A missing or blank group name passes at this point without the group
                            // query.
                            if (string.IsNullOrEmpty(Groupname?.Trim()))
                                return Weight;
                            int recno = (int)dt.Rows[0][0];
                            // The record number from the first column goes into the SQL text,
                            // while the group name is passed as a parameter.
                            string groupsql = string.Format("select * from tbl_groupContact,tbl_group where contact={0} and tbl_group.id=tbl_groupContact.group and tbl_group.c_name=?", recno);
                            IDbCommand groupcmd = DBHelper.CreateCommand(con, groupsql, CommandType.Text);
                            IDbDataParameter groupparam = groupcmd.CreateParameter();
                            groupparam.Value = Groupname;
                            groupcmd.Parameters.Add(groupparam);
                            using (DataTable groupdt = DBHelper.FillDataTable(DBHelper.CreateDataAdapter<OleDbDataAdapter>(groupcmd), DBHelper.DisposeChain.DataAdapter | DBHelper.DisposeChain.Command))
                            {
                                return groupdt.Rows.Count > 0 ? Weight : 0;
                            }
                        }
                    }

                }
                catch (Exception)
                {
                    // Any failure, including a file that cannot be opened as a database, scores 0.
                    return 0;
                }
                finally
                {
                    con.Close();
                }
            }
        }
    }
}
