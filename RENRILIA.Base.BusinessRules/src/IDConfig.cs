/*
 * Builds formatted identifiers from templates stored in an IDConfig table, and wraps that table's
 * load, query and update calls. Each generator loads the row whose IDName matches and splits its
 * ConfigContent into ^-delimited placeholders with GetTemplateParts. It then replaces each
 * placeholder with a date part, a branch ID, a two-digit year read back out of a job ID by
 * GetJobYear, a job ID plus a letter counted by running the row's AdditionInfo1 SQL, or a
 * zero-padded number from Seq. NewID overloads take the current sequence value and add one
 * themselves; NextID overloads use what Seq.GetNextValue returns, some through a caller's
 * transaction and connection. Hashtable overloads read JobID, BranchID, PODCode and IDDate from
 * the table and use one date for the YEAR, MONTH and DAY parts; the other overloads read the
 * system time through SysParm for each such part.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.Common;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    // IDConfig business ruler
    public class IDConfig
    {
        // doubles single quotes so a value can be placed inside a quoted SQL literal
        private static string QuoteSql(string value)
        {
            // Null passes through as null; given to string.Replace as the new value, that makes
            // .NET delete the marker rather than throw. Example: A'B becomes A''B, which a SQL
            // literal 'A''B' reads back as A'B. Doubling quotes keeps a value inside its literal,
            // but it does not escape LIKE wildcards such as % and _.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取IDConfig中的年度
        // private function: get the job year from the JobID template
        private string GetJobYear(string jobID)
        {
            // Always loads the row named JobID, whatever IDName the caller is building, because
            // the year offset has to be measured against the template that produced jobID. The
            // condition keeps its leading space because GetIDConfigByCondition hands it on as
            // given.
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='JobID'");
            // Only the first matching row is read. An empty result drops to the system-time
            // fallback below, so the method still returns four digits without a JobID template.
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                // The template looks like JB^BRANCHID/3^^YEAR/2^^SEQ/()/4^: literal characters,
                // then ^KEYWORD/width^ parts. The year is located by adding up how many characters
                // every piece before ^YEAR takes in a finished ID.
                string templateStr = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                // The template must contain ^YEAR. Otherwise IndexOf returns -1 and the Substring
                // on the next line throws ArgumentOutOfRangeException. The search text starts with
                // ^, so it does not match inside ^JOBYEAR, where J follows the marker.
                int sumSeg = templateStr.IndexOf("^YEAR");
                string tempStr = templateStr.Substring(0, sumSeg);
                // Splitting the prefix on ^ separates literal text from placeholder bodies. For
                // JB^BRANCHID/3^ the pieces are JB, BRANCHID/3 and an empty string left by the
                // closing marker.
                string[] parts = tempStr.Split('^');
                int sum = 0;
                foreach (string part in parts)
                {
                    // A piece without a slash counts its own length, which is right for literal
                    // text such as JB (2). A placeholder written without a width, such as
                    // ^BRANCHID^, would be counted as 8, the length of its name, so every
                    // placeholder before ^YEAR needs an explicit width matching what it produces.
                    int slashIdx = part.IndexOf("/");
                    if (slashIdx < 0)
                    {
                        sum += part.Length;
                    }
                    else
                    {
                        // Everything after the first slash must be a number, or Convert.ToInt32
                        // throws FormatException. A SEQ part such as SEQ/(...)/4 placed before
                        // ^YEAR would fail here.
                        string partLen = part.Substring(slashIdx + 1);
                        sum = sum + Convert.ToInt32(partLen);
                    }
                }
                // sum is now the offset of the year inside jobID. Tracing the example template: JB
                // gives 2, BRANCHID/3 gives 3 and the empty piece gives 0, so the year starts at
                // index 5.
                sumSeg = sum;
                // Finds the first slash after ^YEAR and starts just past it, so the width digits
                // are read and the slash is left out. For ^YEAR/2^ this points at the 2.
                int beginIdx = templateStr.IndexOf("/", templateStr.IndexOf("^YEAR")) + 1; // include "/"
                // The width ends at the closing ^ of the YEAR part. A ^YEAR placeholder written
                // without /width would make this search find the slash of a later part, or none at
                // all.
                int endIdx = templateStr.IndexOf("^", beginIdx);
                string tempLen = templateStr.Substring(beginIdx, endIdx - beginIdx);
                // len is how many year digits jobID holds at that offset; 2 in the example.
                int len = Convert.ToInt32(tempLen);
                // jobID must be at least sumSeg + len characters long, or Substring throws. With
                // the example template, the characters at index 5 and 6 of jobID are taken.
                string year = jobID.Substring(sumSeg, len);
                // The two digits are widened by prefixing 20, so the result is always four
                // characters when len is 2. NewID and NextID later cut it back to two digits for a
                // JOBYEAR placeholder, but use all four as a SEQ condition.
                return "20" + year;
            }
            else
            {
                // With no JobID template, the year of the system time from SysParm is returned
                // instead, padded to four digits by the 0000 format.
                SysParm sp = new SysParm();
                DateTime dt = sp.GetSysTime();
                string year = dt.Year.ToString("0000");
                return year;
            }
        }
        #endregion
        #region private function: get template parts
        // private function: get template parts
        private ArrayList GetTemplateParts(string configContent)
        {
            // Collects every ^...^ placeholder, markers included, in template order. Literal text
            // between placeholders is skipped, because only the returned parts are replaced later
            // and the rest of the template is copied through unchanged.
            ArrayList arrList = new ArrayList();
            // A template without any ^ gives -1 here, the loop never runs and an empty list comes
            // back, so the generated ID is the template text itself.
            int beginIdx = configContent.IndexOf("^", 0);
            int endIdx = beginIdx;
            while (beginIdx >= 0 && beginIdx < configContent.Length)
            {
                // Looks for the closing marker after the opening one. An unmatched final ^ ends
                // the loop, so a trailing unpaired marker is left in the output.
                endIdx = configContent.IndexOf("^", beginIdx + 1);
                if (endIdx < 0)
                    break;
                // The length endIdx - beginIdx + 1 keeps both markers. Example: in
                // JB^BRANCHID/3^^YEAR/2^ the first part runs from index 2 to 13 and is
                // ^BRANCHID/3^.
                string tempStr = configContent.Substring(beginIdx, endIdx - beginIdx + 1);
                arrList.Add(tempStr);
                // The next search starts one past the closing marker, so two adjacent
                // placeholders, as in ^BRANCHID/3^^YEAR/2^, are read as two parts and not as one
                // empty ^^ part.
                beginIdx = configContent.IndexOf("^", endIdx + 1);
                endIdx = beginIdx;
            }
            return arrList;
        }
        #endregion

        #region 新生成某表中某字段的
        // New ID with IDName and JobID for Default
        public string NewID(string IDName, string jobID, string branchID)
        {
            // Returns an empty string when no IDConfig row has this IDName; otherwise the row's
            // template with each recognised placeholder replaced. Keywords the switch below does
            // not know fall to the default case and stay in the result with their ^ markers. The
            // SEQ number here is the value from Seq.GetCurValue plus one, computed locally.
            string retID = "";
            // IDName has its quotes doubled, so a name containing ' still forms one SQL literal.
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                // AdditionInfo1 is SQL whose row count picks the JOBIDSEQ letter. Its ^JobID^ and
                // ^BranchID^ markers are filled in before it runs, with quotes doubled, because
                // they sit inside SQL literals.
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                // configContent is rewritten one part at a time while the list from
                // GetTemplateParts is walked. Each part is still found later because every
                // placeholder keeps its own ^ markers until its turn.
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // The width is the number after the last slash and the keyword is everything
                    // before the first slash. Example: ^SEQ/(YEAR,BRANCHID)/4^ gives len 4 and
                    // keyword SEQ, while ^MONTH^ has no slash, so len stays 0 and lenString stays
                    // empty.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        // Throws FormatException if the text after the last slash is not a number.
                        // A SEQ part written without a trailing /width, such as ^SEQ/(YEAR)^,
                        // would reach here with (YEAR).
                        len = System.Convert.ToInt32(tempLen);
                        // lenString becomes len zeros, for example 0000 for width 4. It is later
                        // used as a custom numeric format that pads the SEQ value to at least that
                        // many digits.
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        // Cutting at the first slash rather than the last keeps only the keyword,
                        // so the SEQ conditions in parentheses are not matched by the switch.
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            // GetJobYear returns four digits, either 20 plus the digits read out
                            // of jobID or the system year. Substring(2, 2) keeps the last two, so
                            // any width written on a JOBYEAR placeholder has no effect.
                            string tmpJobYear = this.GetJobYear(jobID);

                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            // Each date placeholder asks SysParm for the time separately, so a
                            // template with YEAR and MONTH reads the clock twice.
                            string curYear = new SysParm().GetSysTime().Year.ToString("0000");
                            // Keeps the last len digits of the four-digit year: width 2 gives the
                            // final two digits and width 4 gives the whole year. With no width,
                            // len is 0, Substring(4) is empty and the placeholder is removed. A
                            // width above 4 makes the start negative and throws.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            // Always two digits, 03 for March, whatever width the placeholder
                            // carries.
                            string curMonth = new SysParm().GetSysTime().Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            // Day of month padded to two digits, so the 7th gives 07. Any width on
                            // the placeholder is not applied.
                            string curDay = new SysParm().GetSysTime().Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            // branchID is inserted exactly as passed, neither padded nor cut to
                            // the placeholder's width.
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            // With an empty AdditionInfo1 nothing is run and the ^JOBIDSEQ^ text
                            // stays in the returned ID.
                            if(additionInfo1 != "")
                            {
                            // Runs the filled-in AdditionInfo1 through DBSync and uses only the
                            // row count of its first table.
                            DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                            int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                            // The count indexes A to Z: 0 rows give jobID + A and 2 rows give
                            // jobID + C. The count must be 0 to 25; a 26th row makes the index
                            // fall outside the array and throws IndexOutOfRangeException.
                            string[] letters = new string[]{"A","B","C","D", "E","F","G","H","I", "J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};
                            // The whole placeholder becomes the full jobID plus the letter, so a
                            // template made of only ^JOBIDSEQ^ produces jobID followed by one
                            // letter.
                            configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            // Extracts the condition list. Example: ^SEQ/(YEAR,BRANCHID)/4^
                            // becomes SEQ/(YEAR,BRANCHID)/4, then YEAR,BRANCHID)/4, then
                            // YEAR,BRANCHID. The last removal is built from len, so a width
                            // written with a leading zero such as /04 leaves )/04 in place and
                            // spoils the last condition.
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            content = content.Replace(")/" + len, "");
                            // String.Split always returns at least one element, and an empty
                            // string gives one empty element. The content == "" test is therefore
                            // what sends ^SEQ/()/4^ to the no-condition branch; the Length == 0
                            // test cannot be true.
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // Without conditions the counter is asked for by IDName alone.
                                num = s.GetCurValue(IDName);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = new SysParm().GetSysTime().Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = new SysParm().GetSysTime().Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = new SysParm().GetSysTime().Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // The resolved value is passed as a second key, so a YEAR
                                // condition keeps a separate count for each year and BRANCHID a
                                // separate one for each branch.
                                num = s.GetCurValue(IDName, conditionFields[0]);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                // Indexing through a foreach over an array is allowed, and i
                                // mirrors the element position because foreach gives no index.
                                // Writing an element inside the loop does not disturb the
                                // iteration over an array.
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Values are passed in template order. YEAR,BRANCHID and
                                // BRANCHID,YEAR therefore ask Seq for different key orders.
                                num = s.GetCurValue(IDName, conditionFields[0], conditionFields[1]);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three conditions is the most handled. With four or more, none of
                                // these branches runs and num stays 0 before the increment below.
                                num = s.GetCurValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                            }
                            // The next number is formed here rather than by Seq: if GetCurValue
                            // returns 41 the ID shows 42. For four or more conditions the shown
                            // number is 1.
                            num = num + 1;
                            // The zero format pads but never truncates: with 0000, 42 becomes 0042
                            // and 12345 stays 12345. An empty lenString formats as plain digits.
                            string returnV = num.ToString(lenString);
                            // string.Replace changes every occurrence of the identical placeholder
                            // text, so a SEQ part repeated in the template shows the same number
                            // each time.
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                // Literal text of the template is kept around the replaced parts, so for
                // JB^BRANCHID/3^^YEAR/2^^SEQ/()/4^ the result is JB, the branch, two year digits
                // and four sequence digits.
                retID = configContent;
            }

            return retID;
        }
        #endregion

        #region 取得某表中某字段的下个值
        // get next ID with no transaction
        public string NextID(string IDName, string jobID, string branchID)
        {
            // Same template walk as NewID(string, string, string), but SEQ numbers come from
            // Seq.GetNextValue and are used as returned, without adding one. An empty string still
            // means no IDConfig row for IDName.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                // Fills the same markers as in NewID before the JOBIDSEQ query runs; a value given
                // as null deletes its marker from the SQL.
                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Width parsing works as in NewID: the number after the last slash is the
                    // width and the text before the first slash is the keyword. A non-numeric
                    // width throws before any sequence is asked for.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);
                            // Only the last two digits of GetJobYear's four-digit result are
                            // placed in the ID.
                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = new SysParm().GetSysTime().Year.ToString("0000");
                            // With len 0 the year placeholder becomes empty, and a width above 4
                            // throws.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = new SysParm().GetSysTime().Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = new SysParm().GetSysTime().Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            // An empty AdditionInfo1 leaves ^JOBIDSEQ^ unreplaced in the result.
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // The letter is chosen by row count alone, so calling this twice
                                // before a new row is stored gives the same letter twice. The
                                // count must stay below 26 for the index to be valid.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // The width in the removed )/len text must be written exactly as len
                            // prints, without leading zeros, or the closing part stays in the last
                            // condition.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            // An empty condition list reaches this branch through content == "",
                            // because Split never returns an empty array.
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // The sequence value is taken from Seq.GetNextValue keyed by
                                // IDName alone; no one is added afterwards.
                                num = s.GetNextValue(IDName);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = new SysParm().GetSysTime().Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = new SysParm().GetSysTime().Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = new SysParm().GetSysTime().Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // One resolved condition value is passed with IDName, so dated or
                                // per-branch counters are kept apart.
                                num = s.GetNextValue(IDName, conditionFields[0]);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Two conditions are passed in template order.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1]);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // With four or more conditions no branch runs and num stays 0, so
                                // the ID gets zeros, 0000 for width 4.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                            }
                            // Same zero-padding as NewID: width only sets a minimum digit count.
                            string returnV = num.ToString(lenString);
                            // Every identical copy of this placeholder in the template receives
                            // the same number.
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }
        // get next ID with no transaction
        public string NextID(string IDName, string jobID, string branchID, int curCount)
        {
            // Same as NextID(string, string, string) except that curCount is added to the JOBIDSEQ
            // row count. With 1 existing row and curCount 2 the index is 3 and the suffix is D.
            // Row count plus curCount must stay between 0 and 25; a negative curCount that takes
            // the index below 0 also throws.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                // Quote-doubled values go into AdditionInfo1 just as in the other overloads.
                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Width parsing is the same as in the overloads above.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);

                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = new SysParm().GetSysTime().Year.ToString("0000");
                            // Last len digits of the system year; no width gives an empty string.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = new SysParm().GetSysTime().Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = new SysParm().GetSysTime().Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // curCount only changes the letter; the SEQ numbers below are not
                                // offset by it.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count+curCount;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                // Example: 25 rows and curCount 1 make index 26, beyond Z, which
                                // throws.
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // Same condition extraction as in the other overloads; the width is
                            // removed using len.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // Each overload in this family uses GetNextValue for the
                                // no-condition case.
                                num = s.GetNextValue(IDName);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = new SysParm().GetSysTime().Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = new SysParm().GetSysTime().Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = new SysParm().GetSysTime().Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // The resolved value of one condition is passed as the second key.
                                num = s.GetNextValue(IDName, conditionFields[0]);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1]);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three resolved values are the limit; four or more leave num at
                                // 0.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                            }
                            // Zero-padded to the template width; no truncation of longer numbers.
                            string returnV = num.ToString(lenString);
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }
        // get next value in transaction
        public string NextID(string IDName, string jobID, string branchID, SqlTransaction tx, SqlConnection conn)
        {
            // Same as NextID(string, string, string), except that tx and conn are passed to every
            // Seq call, so the number is drawn through the caller's open transaction. The IDConfig
            // lookup, GetJobYear, SysParm and the DBSync JOBIDSEQ query are not given tx or conn.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                // The JOBIDSEQ query is built the same way as in the overloads without a
                // transaction.
                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Width parsing is the same as above, and a bad width throws before any Seq
                    // call uses the transaction.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);
                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = new SysParm().GetSysTime().Year.ToString("0000");
                            // Each date part reads the system time from SysParm separately here,
                            // not from the transaction.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = new SysParm().GetSysTime().Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = new SysParm().GetSysTime().Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // The row count comes from DBSync without tx, so rows inserted
                                // only inside the caller's uncommitted transaction may not be
                                // counted.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // Condition extraction is the same as in NewID.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // Counter keyed by IDName alone, read through the caller's
                                // transaction and connection.
                                num = s.GetNextValue(IDName, tx, conn);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = new SysParm().GetSysTime().Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = new SysParm().GetSysTime().Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = new SysParm().GetSysTime().Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // One condition, passed together with tx and conn.
                                num = s.GetNextValue(IDName, conditionFields[0], tx, conn);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Two conditions in template order, through the caller's
                                // transaction.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], tx, conn);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three conditions through the transaction; with four or more, num
                                // stays 0 and no Seq call is made.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2], tx, conn);
                            }
                            // Formatting and replacement are the same as in the overloads without
                            // a transaction.
                            string returnV = num.ToString(lenString);
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }
        // get next value in transaction
        public string NextID(string IDName, string jobID, string branchID, int curCount, SqlTransaction tx, SqlConnection conn)
        {
            // Combines the curCount letter offset with drawing numbers through the caller's
            // transaction and connection. As in the other transaction overload, only the Seq calls
            // get tx and conn.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                // Markers in AdditionInfo1 are filled with quote-doubled values before the query
                // runs.
                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Same width and keyword parsing as the other overloads.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);
                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = new SysParm().GetSysTime().Year.ToString("0000");
                            // Year digits chosen by width; len 0 removes the placeholder.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = new SysParm().GetSysTime().Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = new SysParm().GetSysTime().Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // Row count plus curCount picks the letter and must stay in 0 to
                                // 25. For example, 0 rows and curCount 0 give A.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count+curCount;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // The text )/len is removed to isolate the conditions; the width must
                            // be written without leading zeros.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // No conditions: the counter by IDName, through tx and conn.
                                num = s.GetNextValue(IDName, tx, conn);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = new SysParm().GetSysTime().Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = new SysParm().GetSysTime().Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = new SysParm().GetSysTime().Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // One resolved condition plus the transaction.
                                num = s.GetNextValue(IDName, conditionFields[0], tx, conn);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Two conditions plus the transaction.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], tx, conn);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = new SysParm().GetSysTime().Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = new SysParm().GetSysTime().Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = new SysParm().GetSysTime().Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three conditions plus the transaction. Four or more leave num at
                                // 0.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2], tx, conn);
                            }
                            // Padded to the width from the template.
                            string returnV = num.ToString(lenString);
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }

        // New ID v3.1 with IDName and JobID for Default
        public string NewID(string IDName, Hashtable htItems)
        {
            // Builds an ID like the three-string NewID, but takes JobID, BranchID, PODCode and
            // IDDate from htItems. It reads the IsPODJobNo system parameter on every call to
            // decide whether ^PODCode^ in AdditionInfo1 is filled. Date placeholders and date
            // conditions all use the single IDDate, so they cannot disagree within one ID. The SEQ
            // number is GetCurValue plus one.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                // The parameter is compared as a string: only exactly 1 selects the PODCode
                // branch, and any other value, including empty, takes the else branch.
                string isPODJobNo = new SysParm().GetSysParmValueBySysParmID("IsPODJobNo");

                #region //acquire next num of jobno with splitting jobno
                if(isPODJobNo=="1")
                {
                    string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                    string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                    // Values come from the Hashtable by fixed key names; a Hashtable indexer
                    // returns null for a missing key, which is then handed to GHelper.GetDBString.
                    string jobID= GHelper.GetDBString(htItems["JobID"]);
                    string branchID= GHelper.GetDBString(htItems["BranchID"]);
                    string podCode =GHelper.GetDBString(htItems["PODCode"]);
                    // IDDate defaults to the system time from SysParm and is replaced only when
                    // the key IDDate is present, so a caller can number an ID by another date.
                    DateTime IDDate = new SysParm().GetSysTime();
                    if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                    additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                    additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                    // Only this branch substitutes PODCode, so a JOBIDSEQ query that counts rows
                    // per POD code gets its value filled in.
                    additionInfo1 = additionInfo1.Replace("^PODCode^", QuoteSql(podCode));

                    ArrayList arrList = GetTemplateParts(configContent);
                    foreach (String tempStr in arrList)
                    {
                        string content = tempStr;
                        // remove the ^ markers
                        content = content.Replace("^", "");
                        string lenString = "";
                        int len = 0;
                        // Width parsing is the same as in the three-string overloads.
                        int idx = content.LastIndexOf("/");
                        if (idx >= 0)
                        {
                            string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                            len = System.Convert.ToInt32(tempLen);
                            for (int i = len; i > 0; i--)
                            {
                                lenString = lenString + "0";
                            }
                            content = content.Substring(0, content.IndexOf("/"));
                        }
                        switch (content)
                        {
                            case "JOBYEAR":
                                // JOBYEAR still comes from GetJobYear and the JobID template, not
                                // from IDDate.
                                string tmpJobYear = this.GetJobYear(jobID);

                                tmpJobYear = tmpJobYear.Substring(2, 2);
                                configContent = configContent.Replace(tempStr, tmpJobYear);
                                break;
                            case "YEAR":
                                // The year comes from IDDate rather than the clock. Width 2 keeps
                                // the last two digits, and no width leaves an empty string.
                                string curYear = IDDate.Year.ToString("0000");
                                string realCurYear = curYear.Substring(curYear.Length - len);
                                configContent = configContent.Replace(tempStr, realCurYear);
                                break;
                            case "MONTH":
                                // The month of IDDate, always two digits.
                                string curMonth = IDDate.Month.ToString("00");
                                configContent = configContent.Replace(tempStr, curMonth);
                                break;
                            case "DAY":
                                string curDay = IDDate.Day.ToString("00");
                                configContent = configContent.Replace(tempStr, curDay);
                                break;
                            case "BRANCHID":
                                configContent = configContent.Replace(tempStr, branchID);
                                break;
                            case "JOBIDSEQ":
                                if (additionInfo1 != "")
                                {
                                    DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                    // The letter is picked from the row count as before and must
                                    // stay below 26.
                                    int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                    string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                    configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                                }
                                break;
                            case "SEQ":
                                content = tempStr.Replace("^", "");
                                content = content.Replace("SEQ/(", "");
                                // Conditions are extracted with the width written as len prints.
                                content = content.Replace(")/" + len, "");
                                string[] conditionFields = content.Split(',');
                                int num = 0;
                                if (content == "" || conditionFields.Length == 0)
                                {
                                    // no condition
                                    Seq s = new Seq();
                                    // The current value is read, and one is added below as in the
                                    // three-string NewID.
                                    num = s.GetCurValue(IDName);
                                }
                                else if (conditionFields.Length == 1)
                                {
                                    // one condition
                                    switch (conditionFields[0])
                                    {
                                        case "YEAR":
                                            // Condition values use the same IDDate as the
                                            // placeholders, so the counter year matches the year
                                            // shown in the ID.
                                            conditionFields[0] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[0] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[0] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[0] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            // A JOBYEAR condition passes all four digits.
                                            conditionFields[0] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    Seq s = new Seq();
                                    num = s.GetCurValue(IDName, conditionFields[0]);
                                }
                                else if (conditionFields.Length == 2)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Two condition values in template order.
                                    num = s.GetCurValue(IDName, conditionFields[0], conditionFields[1]);
                                }
                                else if (conditionFields.Length == 3)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Three values at most; more leave num at 0, shown as 1 after
                                    // the increment.
                                    num = s.GetCurValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                                }
                                // Local increment of the current value, as in the three-string
                                // NewID.
                                num = num + 1;
                                string returnV = num.ToString(lenString);
                                configContent = configContent.Replace(tempStr, returnV);
                                break;
                            default:
                                break;
                        }
                    }
                    retID = configContent;

                }else
                {
                    // Identical to the branch above except that ^PODCode^ is not filled, so any
                    // such marker stays as literal text in the JOBIDSEQ SQL.
                    string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                    string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                    string jobID= GHelper.GetDBString(htItems["JobID"]);
                    string branchID= GHelper.GetDBString(htItems["BranchID"]);
                    DateTime IDDate = new SysParm().GetSysTime();
                    // Same IDDate rule: the system time unless htItems has an IDDate key.
                    if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                    additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                    additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));

                    ArrayList arrList = GetTemplateParts(configContent);
                    foreach (String tempStr in arrList)
                    {
                        string content = tempStr;
                        // remove the ^ markers
                        content = content.Replace("^", "");
                        string lenString = "";
                        int len = 0;
                        // Width and keyword are parsed as above.
                        int idx = content.LastIndexOf("/");
                        if (idx >= 0)
                        {
                            string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                            len = System.Convert.ToInt32(tempLen);
                            for (int i = len; i > 0; i--)
                            {
                                lenString = lenString + "0";
                            }
                            content = content.Substring(0, content.IndexOf("/"));
                        }
                        switch (content)
                        {
                            case "JOBYEAR":
                                string tmpJobYear = this.GetJobYear(jobID);

                                tmpJobYear = tmpJobYear.Substring(2, 2);
                                configContent = configContent.Replace(tempStr, tmpJobYear);
                                break;
                            case "YEAR":
                                string curYear = IDDate.Year.ToString("0000");
                                // Last len digits of IDDate's year.
                                string realCurYear = curYear.Substring(curYear.Length - len);
                                configContent = configContent.Replace(tempStr, realCurYear);
                                break;
                            case "MONTH":
                                string curMonth = IDDate.Month.ToString("00");
                                configContent = configContent.Replace(tempStr, curMonth);
                                break;
                            case "DAY":
                                string curDay = IDDate.Day.ToString("00");
                                configContent = configContent.Replace(tempStr, curDay);
                                break;
                            case "BRANCHID":
                                configContent = configContent.Replace(tempStr, branchID);
                                break;
                            case "JOBIDSEQ":
                                if (additionInfo1 != "")
                                {
                                    DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                    // Row count only, no curCount, so this method has no offset
                                    // for several IDs generated at once.
                                    int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                    string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                    configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                                }
                                break;
                            case "SEQ":
                                content = tempStr.Replace("^", "");
                                content = content.Replace("SEQ/(", "");
                                content = content.Replace(")/" + len, "");
                                string[] conditionFields = content.Split(',');
                                int num = 0;
                                if (content == "" || conditionFields.Length == 0)
                                {
                                    // no condition
                                    Seq s = new Seq();
                                    // No-condition counter read by IDName.
                                    num = s.GetCurValue(IDName);
                                }
                                else if (conditionFields.Length == 1)
                                {
                                    // one condition
                                    switch (conditionFields[0])
                                    {
                                        case "YEAR":
                                            conditionFields[0] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[0] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[0] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[0] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[0] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    Seq s = new Seq();
                                    // One condition resolved from IDDate or branchID.
                                    num = s.GetCurValue(IDName, conditionFields[0]);
                                }
                                else if (conditionFields.Length == 2)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Two conditions in template order.
                                    num = s.GetCurValue(IDName, conditionFields[0], conditionFields[1]);
                                }
                                else if (conditionFields.Length == 3)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Three conditions; more are not handled and leave num at 0.
                                    num = s.GetCurValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                                }
                                // One is added to the current value, as in the PODCode branch.
                                num = num + 1;
                                string returnV = num.ToString(lenString);
                                configContent = configContent.Replace(tempStr, returnV);
                                break;
                            default:
                                break;
                        }
                    }
                    retID = configContent;
                }
                #endregion

            }

            // Empty when no IDConfig row matched; otherwise the filled template from whichever
            // branch ran.
            return retID;
        }
        // get next ID with no transaction
        public string NextID(string IDName, Hashtable htItems)
        {
            // Hashtable form of NextID: SEQ numbers are taken from Seq.GetNextValue unchanged, and
            // dates come from IDDate. Instead of two copies of the template walk, this overload
            // fills ^PODCode^ conditionally on the one AdditionInfo1 string.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                string jobID= GHelper.GetDBString(htItems["JobID"]);
                string branchID= GHelper.GetDBString(htItems["BranchID"]);
                DateTime IDDate = new SysParm().GetSysTime();
                // IDDate is the system time unless the key IDDate is present.
                if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                // The IsPODJobNo parameter is read only to decide whether PODCode is substituted;
                // when it is not 1, any ^PODCode^ marker remains in the SQL text.
                if (new SysParm().GetSysParmValueBySysParmID("IsPODJobNo") == "1")
                    additionInfo1 = additionInfo1.Replace("^PODCode^", QuoteSql(GHelper.GetDBString(htItems["PODCode"])));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Width parsing is as in the other overloads.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);
                            // The last two digits of the four-digit job year.
                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = IDDate.Year.ToString("0000");
                            // The year digits come from IDDate; width 0 removes the placeholder.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = IDDate.Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = IDDate.Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // The letter is chosen by row count; 26 or more rows throw.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // Conditions are extracted with the width written as len prints.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // The next value for IDName alone.
                                num = s.GetNextValue(IDName);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = IDDate.Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = IDDate.Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = IDDate.Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // One resolved condition from IDDate or branchID.
                                num = s.GetNextValue(IDName, conditionFields[0]);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Two conditions in template order.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1]);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three conditions; with more, num stays 0 and formats as zeros.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                            }
                            // Padded to the width without truncation.
                            string returnV = num.ToString(lenString);
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }
        // get next ID with no transaction
        public string NextID(string IDName, Hashtable htItems, int curCount)
        {
            // The Hashtable form of NextID with the curCount letter offset. Both the offset and
            // the PODCode substitution work as in the overloads shown above.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                string jobID= GHelper.GetDBString(htItems["JobID"]);
                string branchID= GHelper.GetDBString(htItems["BranchID"]);
                DateTime IDDate = new SysParm().GetSysTime();
                if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                // PODCode is substituted only when IsPODJobNo is exactly 1.
                if (new SysParm().GetSysParmValueBySysParmID("IsPODJobNo") == "1")
                    additionInfo1 = additionInfo1.Replace("^PODCode^", QuoteSql(GHelper.GetDBString(htItems["PODCode"])));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Same width and keyword parsing.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);

                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = IDDate.Year.ToString("0000");
                            // Year digits from IDDate, selected by width.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = IDDate.Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = IDDate.Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // The JOBIDSEQ index is row count plus curCount: 3 rows and
                                // curCount 1 give index 4, so E is appended. The sum must lie in 0
                                // to 25.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count + curCount;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // Condition extraction is the same as elsewhere.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // Counter by IDName alone.
                                num = s.GetNextValue(IDName);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = IDDate.Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = IDDate.Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = IDDate.Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // One condition value.
                                num = s.GetNextValue(IDName, conditionFields[0]);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Two condition values.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1]);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three condition values; more leave num at 0.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2]);
                            }
                            // Zero-padded to the width.
                            string returnV = num.ToString(lenString);
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }
        // get next value in transaction
        public string NextID(string IDName, Hashtable htItems, SqlTransaction tx, SqlConnection conn)
        {
            // Hashtable form of NextID that draws numbers through the caller's transaction and
            // connection. Like NewID(string, Hashtable), it reads IsPODJobNo once and runs one of
            // two full copies of the template walk; only the first fills ^PODCode^. The IDConfig
            // lookup, GetJobYear and the JOBIDSEQ query through DBSync are not passed tx or conn.
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                // Only exactly 1 selects the PODCode branch.
                string isPODJobNo = new SysParm().GetSysParmValueBySysParmID("IsPODJobNo");

                #region //acquire next num of jobno with splitting jobno
                if(isPODJobNo=="1")
                {
                    string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                    string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                    string jobID= GHelper.GetDBString(htItems["JobID"]);
                    string branchID= GHelper.GetDBString(htItems["BranchID"]);
                    string podCode =GHelper.GetDBString(htItems["PODCode"]);
                    DateTime IDDate = new SysParm().GetSysTime();
                    // IDDate is taken from htItems when present, otherwise from the system time.
                    if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                    additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                    additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                    // The PODCode value has its quotes doubled, like the other AdditionInfo1
                    // substitutions.
                    additionInfo1 = additionInfo1.Replace("^PODCode^", QuoteSql(podCode));

                    ArrayList arrList = GetTemplateParts(configContent);
                    foreach (String tempStr in arrList)
                    {
                        string content = tempStr;
                        // remove the ^ markers
                        content = content.Replace("^", "");
                        string lenString = "";
                        int len = 0;
                        // Width parsing is as in the other overloads.
                        int idx = content.LastIndexOf("/");
                        if (idx >= 0)
                        {
                            string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                            len = System.Convert.ToInt32(tempLen);
                            for (int i = len; i > 0; i--)
                            {
                                lenString = lenString + "0";
                            }
                            content = content.Substring(0, content.IndexOf("/"));
                        }
                        switch (content)
                        {
                            case "JOBYEAR":
                                string tmpJobYear = this.GetJobYear(jobID);
                                tmpJobYear = tmpJobYear.Substring(2, 2);
                                configContent = configContent.Replace(tempStr, tmpJobYear);
                                break;
                            case "YEAR":
                                string curYear = IDDate.Year.ToString("0000");
                                // Year digits from IDDate; width 0 gives an empty string.
                                string realCurYear = curYear.Substring(curYear.Length - len);
                                configContent = configContent.Replace(tempStr, realCurYear);
                                break;
                            case "MONTH":
                                string curMonth = IDDate.Month.ToString("00");
                                configContent = configContent.Replace(tempStr, curMonth);
                                break;
                            case "DAY":
                                string curDay = IDDate.Day.ToString("00");
                                configContent = configContent.Replace(tempStr, curDay);
                                break;
                            case "BRANCHID":
                                configContent = configContent.Replace(tempStr, branchID);
                                break;
                            case "JOBIDSEQ":
                                if (additionInfo1 != "")
                                {
                                    DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                    // The row count is read without the transaction; the letter
                                    // index must stay below 26.
                                    int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                    string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                    configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                                }
                                break;
                            case "SEQ":
                                content = tempStr.Replace("^", "");
                                content = content.Replace("SEQ/(", "");
                                // Conditions are isolated by removing the SEQ/( prefix and the
                                // )/len suffix.
                                content = content.Replace(")/" + len, "");
                                string[] conditionFields = content.Split(',');
                                int num = 0;
                                if (content == "" || conditionFields.Length == 0)
                                {
                                    // no condition
                                    Seq s = new Seq();
                                    // Next value by IDName through tx and conn.
                                    num = s.GetNextValue(IDName, tx, conn);
                                }
                                else if (conditionFields.Length == 1)
                                {
                                    // one condition
                                    switch (conditionFields[0])
                                    {
                                        case "YEAR":
                                            conditionFields[0] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[0] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[0] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[0] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[0] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    Seq s = new Seq();
                                    // One condition through the transaction.
                                    num = s.GetNextValue(IDName, conditionFields[0], tx, conn);
                                }
                                else if (conditionFields.Length == 2)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Two conditions through the transaction.
                                    num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], tx, conn);
                                }
                                else if (conditionFields.Length == 3)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Three conditions through the transaction; more leave num at
                                    // 0.
                                    num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2], tx, conn);
                                }
                                // Zero-padded to the template width.
                                string returnV = num.ToString(lenString);
                                configContent = configContent.Replace(tempStr, returnV);
                                break;
                            default:
                                break;
                        }
                    }
                    retID = configContent;

                }else
                {
                    // Same as the PODCode branch except that ^PODCode^ is not filled in
                    // AdditionInfo1.
                    string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                    string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                    string jobID= GHelper.GetDBString(htItems["JobID"]);
                    string branchID= GHelper.GetDBString(htItems["BranchID"]);
                    DateTime IDDate = new SysParm().GetSysTime();
                    if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                    additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                    additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));

                    ArrayList arrList = GetTemplateParts(configContent);
                    foreach (String tempStr in arrList)
                    {
                        string content = tempStr;
                        // remove the ^ markers
                        content = content.Replace("^", "");
                        string lenString = "";
                        int len = 0;
                        // Width and keyword are parsed as above.
                        int idx = content.LastIndexOf("/");
                        if (idx >= 0)
                        {
                            string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                            len = System.Convert.ToInt32(tempLen);
                            for (int i = len; i > 0; i--)
                            {
                                lenString = lenString + "0";
                            }
                            content = content.Substring(0, content.IndexOf("/"));
                        }
                        switch (content)
                        {
                            case "JOBYEAR":
                                string tmpJobYear = this.GetJobYear(jobID);
                                tmpJobYear = tmpJobYear.Substring(2, 2);
                                configContent = configContent.Replace(tempStr, tmpJobYear);
                                break;
                            case "YEAR":
                                string curYear = IDDate.Year.ToString("0000");
                                // The year part from IDDate.
                                string realCurYear = curYear.Substring(curYear.Length - len);
                                configContent = configContent.Replace(tempStr, realCurYear);
                                break;
                            case "MONTH":
                                string curMonth = IDDate.Month.ToString("00");
                                configContent = configContent.Replace(tempStr, curMonth);
                                break;
                            case "DAY":
                                string curDay = IDDate.Day.ToString("00");
                                configContent = configContent.Replace(tempStr, curDay);
                                break;
                            case "BRANCHID":
                                configContent = configContent.Replace(tempStr, branchID);
                                break;
                            case "JOBIDSEQ":
                                if (additionInfo1 != "")
                                {
                                    DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                    // The letter comes from the row count alone, with no curCount.
                                    int numCount = dsAdditionInfo1.Tables[0].Rows.Count;
                                    string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                    configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                                }
                                break;
                            case "SEQ":
                                content = tempStr.Replace("^", "");
                                content = content.Replace("SEQ/(", "");
                                content = content.Replace(")/" + len, "");
                                string[] conditionFields = content.Split(',');
                                int num = 0;
                                if (content == "" || conditionFields.Length == 0)
                                {
                                    // no condition
                                    Seq s = new Seq();
                                    // Next value by IDName through the caller's transaction.
                                    num = s.GetNextValue(IDName, tx, conn);
                                }
                                else if (conditionFields.Length == 1)
                                {
                                    // one condition
                                    switch (conditionFields[0])
                                    {
                                        case "YEAR":
                                            conditionFields[0] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[0] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[0] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[0] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[0] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    Seq s = new Seq();
                                    // One resolved condition through the transaction.
                                    num = s.GetNextValue(IDName, conditionFields[0], tx, conn);
                                }
                                else if (conditionFields.Length == 2)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Two resolved conditions through the transaction.
                                    num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], tx, conn);
                                }
                                else if (conditionFields.Length == 3)
                                {
                                    int i = 0;
                                    foreach (string objTemp in conditionFields)
                                    {
                                        switch (objTemp)
                                        {
                                            case "YEAR":
                                                conditionFields[i] = IDDate.Year.ToString("0000");
                                                break;
                                            case "MONTH":
                                                conditionFields[i] = IDDate.Month.ToString("00");
                                                break;
                                            case "DAY":
                                                conditionFields[i] = IDDate.Day.ToString("00");
                                                break;
                                            case "BRANCHID":
                                                conditionFields[i] = branchID;
                                                break;
                                            case "JOBYEAR":
                                                conditionFields[i] = this.GetJobYear(jobID);
                                                break;
                                        }
                                        i = i + 1;
                                    }
                                    Seq s = new Seq();
                                    // Three resolved conditions through the transaction.
                                    num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2], tx, conn);
                                }
                                // Padding and replacement are the same as in every overload.
                                string returnV = num.ToString(lenString);
                                configContent = configContent.Replace(tempStr, returnV);
                                break;
                            default:
                                break;
                        }
                    }
                    retID = configContent;
                }
                #endregion

            }
            // Empty when no IDConfig row matched.
            return retID;
        }
        // get next value in transaction
        public string NextID(string IDName, Hashtable htItems, int curCount, SqlTransaction tx, SqlConnection conn)
        {
            // Hashtable form combining the curCount letter offset with drawing numbers through the
            // caller's transaction. PODCode is filled conditionally on one AdditionInfo1 string,
            // as in NextID(string, Hashtable).
            string retID = "";
            DataSet ds = this.GetIDConfigByCondition(" WHERE IDName='" + QuoteSql(IDName) + "'");
            if (ds != null && ds.Tables["IDConfig"].Rows.Count > 0)
            {
                string configContent = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["ConfigContent"]);
                string additionInfo1 = GHelper.GetDBString(ds.Tables["IDConfig"].Rows[0]["AdditionInfo1"]);
                string jobID= GHelper.GetDBString(htItems["JobID"]);
                string branchID= GHelper.GetDBString(htItems["BranchID"]);
                DateTime IDDate = new SysParm().GetSysTime();
                if(htItems.ContainsKey("IDDate")) IDDate=GHelper.GetDBDateTime(htItems["IDDate"]);

                additionInfo1 = additionInfo1.Replace("^JobID^", QuoteSql(jobID));
                additionInfo1 = additionInfo1.Replace("^BranchID^", QuoteSql(branchID));
                // IsPODJobNo is read again here; PODCode is substituted only for exactly 1.
                if (new SysParm().GetSysParmValueBySysParmID("IsPODJobNo") == "1")
                    additionInfo1 = additionInfo1.Replace("^PODCode^", QuoteSql(GHelper.GetDBString(htItems["PODCode"])));
                ArrayList arrList = GetTemplateParts(configContent);
                foreach (String tempStr in arrList)
                {
                    string content = tempStr;
                    // remove the ^ markers
                    content = content.Replace("^", "");
                    string lenString = "";
                    int len = 0;
                    // Width parsing is the same.
                    int idx = content.LastIndexOf("/");
                    if (idx >= 0)
                    {
                        string tempLen = content.Substring(content.LastIndexOf("/") + 1);
                        len = System.Convert.ToInt32(tempLen);
                        for (int i = len; i > 0; i--)
                        {
                            lenString = lenString + "0";
                        }
                        content = content.Substring(0, content.IndexOf("/"));
                    }
                    switch (content)
                    {
                        case "JOBYEAR":
                            string tmpJobYear = this.GetJobYear(jobID);
                            tmpJobYear = tmpJobYear.Substring(2, 2);
                            configContent = configContent.Replace(tempStr, tmpJobYear);
                            break;
                        case "YEAR":
                            string curYear = IDDate.Year.ToString("0000");
                            // Year digits from IDDate, selected by width.
                            string realCurYear = curYear.Substring(curYear.Length - len);
                            configContent = configContent.Replace(tempStr, realCurYear);
                            break;
                        case "MONTH":
                            string curMonth = IDDate.Month.ToString("00");
                            configContent = configContent.Replace(tempStr, curMonth);
                            break;
                        case "DAY":
                            string curDay = IDDate.Day.ToString("00");
                            configContent = configContent.Replace(tempStr, curDay);
                            break;
                        case "BRANCHID":
                            configContent = configContent.Replace(tempStr, branchID);
                            break;
                        case "JOBIDSEQ":
                            if (additionInfo1 != "")
                            {
                                DataSet dsAdditionInfo1 = new DBSync().GetDataSetBySQLCmd(additionInfo1);
                                // Row count plus curCount picks the letter and must stay in 0 to
                                // 25.
                                int numCount = dsAdditionInfo1.Tables[0].Rows.Count+curCount;
                                string[] letters = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                                configContent = configContent.Replace(tempStr, jobID + letters[numCount]);
                            }
                            break;
                        case "SEQ":
                            content = tempStr.Replace("^", "");
                            content = content.Replace("SEQ/(", "");
                            // Same condition extraction.
                            content = content.Replace(")/" + len, "");
                            string[] conditionFields = content.Split(',');
                            int num = 0;
                            if (content == "" || conditionFields.Length == 0)
                            {
                                // no condition
                                Seq s = new Seq();
                                // Next value by IDName through tx and conn.
                                num = s.GetNextValue(IDName, tx, conn);
                            }
                            else if (conditionFields.Length == 1)
                            {
                                // one condition
                                switch (conditionFields[0])
                                {
                                    case "YEAR":
                                        conditionFields[0] = IDDate.Year.ToString("0000");
                                        break;
                                    case "MONTH":
                                        conditionFields[0] = IDDate.Month.ToString("00");
                                        break;
                                    case "DAY":
                                        conditionFields[0] = IDDate.Day.ToString("00");
                                        break;
                                    case "BRANCHID":
                                        conditionFields[0] = branchID;
                                        break;
                                    case "JOBYEAR":
                                        conditionFields[0] = this.GetJobYear(jobID);
                                        break;
                                }
                                Seq s = new Seq();
                                // One condition through the transaction.
                                num = s.GetNextValue(IDName, conditionFields[0], tx, conn);
                            }
                            else if (conditionFields.Length == 2)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Two conditions through the transaction.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], tx, conn);
                            }
                            else if (conditionFields.Length == 3)
                            {
                                int i = 0;
                                foreach (string objTemp in conditionFields)
                                {
                                    switch (objTemp)
                                    {
                                        case "YEAR":
                                            conditionFields[i] = IDDate.Year.ToString("0000");
                                            break;
                                        case "MONTH":
                                            conditionFields[i] = IDDate.Month.ToString("00");
                                            break;
                                        case "DAY":
                                            conditionFields[i] = IDDate.Day.ToString("00");
                                            break;
                                        case "BRANCHID":
                                            conditionFields[i] = branchID;
                                            break;
                                        case "JOBYEAR":
                                            conditionFields[i] = this.GetJobYear(jobID);
                                            break;
                                    }
                                    i = i + 1;
                                }
                                Seq s = new Seq();
                                // Three conditions through the transaction; four or more leave num
                                // at 0.
                                num = s.GetNextValue(IDName, conditionFields[0], conditionFields[1], conditionFields[2], tx, conn);
                            }
                            // Padded to the width; longer numbers keep all their digits.
                            string returnV = num.ToString(lenString);
                            configContent = configContent.Replace(tempStr, returnV);
                            break;
                        default:
                            break;
                    }
                }
                retID = configContent;
            }
            return retID;
        }
        #endregion

        #region 据IDConfigID得到IDconfig的数据
        // 据IDConfigID得到IDconfig的数据
        public IDConfigData GetIDConfigByIDConfigID(string id)
        {
            // Loads one IDConfig record by its ID through an IDConfigs data-access object that is
            // disposed by the using block as soon as the load returns.
            IDConfigData ic;
            try
            {
                using (IDConfigs access = new IDConfigs())
                {
                    ic = access.LoadIDConfigByIDConfigID(id);
                }
                // A null result from the loader becomes an empty IDConfigData, so a successful
                // call never returns null.
                if (null == ic)
                    ic = new IDConfigData();
            }
            catch (Exception ex)
            {
                // Any exception from the load or the disposal is passed on to the caller.
                throw ex;
            }
            return ic;
        }
        #endregion

        #region 根据条件得到IDConfig的数据
        // 根据条件得到IDConfig的数据
        public IDConfigData GetIDConfigByCondition(string condition)
        {
            // The NewID and NextID overloads call this with text such as WHERE IDName='...', and
            // they use its result as a DataSet holding an IDConfig table. The condition string is
            // handed to LoadIDConfigByCondition as given, so it must already be a complete clause
            // with its keyword and any quoting.
            IDConfigData ic;
            try
            {
                using (IDConfigs access = new IDConfigs())
                {
                    ic = access.LoadIDConfigByCondition(condition);
                }
                // A null result becomes an empty IDConfigData rather than null, which the
                // generators still guard against with their own ds != null check.
                if (null == ic)
                    ic = new IDConfigData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ic;
        }
        #endregion

        #region 查询IDConfig表
        // 查询IDConfig表
        public IDConfigData QueryIDConfig(string queryFactor, string secuString)
        {
            // Builds a substring match on IDConfigID and Memo. For queryFactor ABC the clause is
            // WHERE (IDConfigID LIKE '%ABC%' OR Memo LIKE '%ABC%'). An empty queryFactor gives %%
            // and matches every non-null value.
            string likeString = " LIKE '%" + QuoteSql(queryFactor) + "%'";
            string cmdString = "IDConfigID" + likeString;
            cmdString = cmdString + " OR Memo" + likeString;
            // The OR pair is parenthesised so that an added AND condition applies to both columns
            // and not just to Memo.
            cmdString = "WHERE (" + cmdString + ")";
            // secuString is appended after AND exactly as given, with no quoting; a null or empty
            // value adds nothing.
            if (secuString != null && secuString != "")
                cmdString = cmdString + " AND " + secuString;
            // The query goes through a new IDConfig instance and GetIDConfigByCondition, so a
            // missing result also comes back as an empty IDConfigData.
            IDConfigData ic = new IDConfig().GetIDConfigByCondition(
                cmdString);
            return ic;
        }
        #endregion

        // update idconfig
        public bool Update(System.Data.DataSet idconfigData)
        {
            // A null DataSet is rejected by ApplicationAssert.CheckCondition before any
            // data-access object is created.
            ApplicationAssert.CheckCondition(idconfigData != null, "idconfigData can't be null", ApplicationAssert.LineNumber);

            bool ret;
            try
            {
                using (IDConfigs access = new IDConfigs())
                {
                    // The whole DataSet is passed to IDConfigs.UpdateIDConfig, whose boolean
                    // result is returned unchanged; the access object is disposed when the using
                    // block ends.
                    ret = access.UpdateIDConfig(idconfigData);
                }
            }
            catch (Exception ex)
            {
                // Failures from the update or the disposal are passed on to the caller.
                throw ex;
            }
            return ret;
        }
    }
}
