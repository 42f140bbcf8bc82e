/*
 * Computes float aggregates from record sets loaded through Helper and from the tables held in
 * Context. Two scoring methods average a per-item quantity over that item's record count and then
 * weight each average by the item's total. The other methods build filter strings by joining
 * StringTable fragments around an argument, then sum a parsed field, group those sums, or read one
 * field from the first match. MapCategoryName is a fixed lookup table. Each method keeps its own
 * local collections, and the methods share no instance state.
 */
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;

internal sealed partial class CultureTags {
    /// <summary>
    /// Averages each item's history quantity over its record count, then weights that average by
    /// the item's summed total from Context.GroupPresets divided by Context.dnv. Example: two records of 4
    /// and 6 give an average of 5; with a total of 20 and dnv of 10 the item adds 10.
    /// </summary>
    internal float ComputeCorrelation() {
            // Stays 0 when nothing is loaded, because both final loops then run over empty
            // dictionaries.
            float avg_mS = 0f;
            ArrayList tbl_tb_item = new ArrayList();
            ArrayList tb_month = new ArrayList();
            Dictionary<string, float> tk_monSales = new Dictionary<string, float>();
            // Despite its name, this holds the summed history quantity per item, while
            // tk_prd_mNcnt holds the number of records for that item.
            Dictionary<string, int> tk_mon_cnt = new Dictionary<string, int>();
            Dictionary<string, int> tk_prd_mNcnt = new Dictionary<string, int>();
            Dictionary<string, float> tk_avgMSales = new Dictionary<string , float>();

            float tot_amt;

            // Each Context.GroupPresets entry is a Hashtable whose values are all summed, so every column
            // counts toward the item's total whatever its key.
            foreach( string k in Context.GroupPresets.Keys ) {
                // Reset for every key so that each total covers only its own row.
                tot_amt = 0f;
                Hashtable row = (Hashtable)Context.GroupPresets[k];

                foreach( string _si in row.Keys )
                    tot_amt += NumberParser2.ParseFloat(Convert.ToString(row[_si]));

                tk_monSales[k] = tot_amt;
            }

            // When LoadItems fails, no averages are built and the method returns 0.
            if( Helper.LoadItems(ref tbl_tb_item, "", "") ) {
                for( int i = 0;i < tbl_tb_item.Count;i++ ) {
                    Hashtable dr = (Hashtable)tbl_tb_item[i];

                    string m_dt, prd_no_1, prd_amt;
                    m_dt = Convert.ToString(dr[StringTable.GetString(233911)]);
                    // prd_no_1 is the grouping key; m_dt only selects which history to load.
                    prd_no_1 = Convert.ToString(dr[StringTable.GetString(233869)]);
                    prd_amt = "";

                    // tb_month is reused across iterations, and only its first row is read. A
                    // record with no history keeps an empty prd_amt but is still counted below.
                    if( Helper.LoadHistory(ref tb_month, StringTable.GetString(233858) + m_dt)
                        && tb_month.Count > 0 )
                        prd_amt = Convert.ToString(((Hashtable)tb_month[0])[StringTable.GetString(233764)]);

                    int i_prd_amt = SelfInstanceHolder027.qot(NumberParser2.ParseInt(prd_amt));

                    if( !tk_mon_cnt.ContainsKey(prd_no_1)) {
                        tk_mon_cnt.Add(prd_no_1, i_prd_amt);
                    } else {
                        // checked makes an overflowing sum throw OverflowException rather than
                        // wrap.
                        tk_mon_cnt[prd_no_1] = checked(tk_mon_cnt[prd_no_1] + i_prd_amt);
                    }

                    if( !tk_prd_mNcnt.ContainsKey(prd_no_1)) {
                        tk_prd_mNcnt.Add(prd_no_1, 1);
                    } else {
                        tk_prd_mNcnt[prd_no_1] = checked(tk_prd_mNcnt[prd_no_1] + 1);
                    }
                }
            }

            // Both dictionaries are updated together for every record, so each key here has a
            // count of at least 1 and the division never divides by zero.
            foreach( var k in tk_mon_cnt.Keys ) {
                // Both values are converted to float before dividing so fractions survive.
                // Example: a quantity of 7 over 2 records gives 3.5, not 3.
                float amount = tk_mon_cnt[k];
                float count = tk_prd_mNcnt[k];
                tk_avgMSales[k] = amount / count;
            }

            // An averaged key missing from tk_monSales throws KeyNotFoundException here, so every
            // item loaded must also appear in Context.GroupPresets.
            foreach( var k in tk_avgMSales.Keys )
                avg_mS += tk_avgMSales[k] * tk_monSales[k] / Context.dnv;

            return avg_mS;
        }

        /// <summary>
        /// Same averaging as ComputeCorrelation, but weighted by each item's share of the grand
        /// total from Context.ScenarioResults, limited to keys accepted by IsValidCulture.
        /// </summary>
        internal float ComputeNormalizedScore() {
            float msales_1 = 0f;
            ArrayList tbl_tb_sales = new ArrayList(), tb_item_long = new ArrayList();

            // Sums each inner key's value across every table of every accepted scenario.
            Dictionary<string, float> tk_itmQty = new Dictionary<string, float>();
            Dictionary<string, int> tk_item_saleCnt = new Dictionary<string, int>();
            Dictionary<string, int> tk_item_saleQty = new Dictionary<string, int>();

            Dictionary<string, float> tk_avgItmQty = new Dictionary<string, float>();

            float m_Qty, m_Prc;
            m_Prc = 0f;

            foreach( string tk in Context.ScenarioResults.Keys ) {
                // Keys rejected by IsValidCulture add neither to item quantities nor to the m_Prc
                // denominator, so the shares stay consistent with the filter.
                if( !IsValidCulture(tk)) continue;

                // Assumes each scenario entry is a SortedDictionary of Hashtables; any other type
                // throws InvalidCastException.
                SortedDictionary<string, Hashtable> pTableC = (SortedDictionary<string, Hashtable>)Context.ScenarioResults[tk];
                foreach( string tbl in pTableC.Keys ) {
                    foreach( string si in pTableC[tbl].Keys ) {
                        m_Qty = NumberParser2.ParseFloat(Convert.ToString(pTableC[tbl][si]));

                        if( !tk_itmQty.ContainsKey(si)) {
                            tk_itmQty[si] = m_Qty;
                        } else {
                            tk_itmQty[si] = tk_itmQty[si] + m_Qty;
                        }

                        // m_Prc is the grand total over all accepted values, so the weights
                        // tk_itmQty[key] / m_Prc add up to 1 across keys. Example: totals A=30 and
                        // B=10 give m_Prc 40, so A's weight is 0.75.
                        m_Prc += m_Qty;
                    }
                }
            }

            // Records are grouped by the mpt field, while field_1 only selects the history to
            // load.
            if( Helper.LoadItems(ref tbl_tb_sales, "", "") ) {
                for( int i = 0;i < tbl_tb_sales.Count;i++ ) {
                    Hashtable dr = (Hashtable)tbl_tb_sales[i];
                    string mpt, field_1, qtyText;

                    field_1 = Convert.ToString(dr[StringTable.GetString(252401)]);
                    mpt = Convert.ToString(dr[StringTable.GetString(252285)]);
                    qtyText = "";

                    // tb_item_long is reused, and only its first row is read.
                    if( Helper.LoadHistory(ref tb_item_long, StringTable.GetString(252278) + field_1)
                        && tb_item_long.Count > 0 ) {
                        Hashtable first = (Hashtable)tb_item_long[0];
                        qtyText = Convert.ToString(first[StringTable.GetString(251255)]);

                        // A record whose first history row fails IsValidCulture is skipped before counting,
                        // so it changes neither the sum nor the record count. Records with no
                        // history are not checked and are still counted.
                        if( !IsValidCulture(Convert.ToString(first[StringTable.GetString(251048)])) ) continue;
                    }

                    // A record with no history reaches this line with an empty qtyText.
                    int qty = SelfInstanceHolder027.qot(NumberParser2.ParseInt(qtyText));

                    if( !tk_item_saleQty.ContainsKey(mpt)) {
                        tk_item_saleQty.Add(mpt, qty);
                    } else {
                        // checked makes an overflowing sum throw OverflowException.
                        tk_item_saleQty[mpt] = checked(tk_item_saleQty[mpt] + qty);
                    }

                    if( !tk_item_saleCnt.ContainsKey(mpt)) {
                        tk_item_saleCnt.Add(mpt, 1);
                    } else {
                        tk_item_saleCnt[mpt] = checked(tk_item_saleCnt[mpt] + 1);
                    }
                }
            }

            // Quantities and counts are updated together, so every count here is at least 1.
            foreach( string kk in tk_item_saleQty.Keys ) {
                float qty = tk_item_saleQty[kk];
                float cnt = tk_item_saleCnt[kk];
                tk_avgItmQty[kk] = qty / cnt;
            }

            foreach( string key in tk_avgItmQty.Keys )
                msales_1 += tk_avgItmQty[key] * tk_itmQty[key] / m_Prc;

            return msales_1;
        }

        /// <summary>
        /// Runs a chain of three queries. The first row of a date query supplies a key, a second
        /// query on that key lists rows, and for each row a third query built from the row's value
        /// and pmt sums an amount field. Returns 0 if either of the first two queries fails or is
        /// empty.
        /// </summary>
        internal float CollectRecords(string pmt, string yyyymmdd) {
            ArrayList _day_sales = new ArrayList(), tb_item_long = new ArrayList();
            float salArance = 0f;
            Hashtable dr = null;
            // Records every mpt value already handled, so each one is considered at most once.
            List<int> prdT = new List<int>();
            int mpt = 0;
            string filter = "", amount = "";

            if( !Helper.FillRecordMaps(ref _day_sales, StringTable.GetString(256954), StringTable.GetString(256919),
                    StringTable.GetString(256793) + yyyymmdd + StringTable.GetString(256780), false)
                || _day_sales.Count <= 0 )
                return salArance;

            dr = (Hashtable)_day_sales[0];
            // Only the first row of the date query is used.
            int prd_key_1 = NumberParser2.ParseInt(Convert.ToString(dr[StringTable.GetString(256919)]));

            // _day_sales is reused here for the second query's rows.
            if( !Helper.FillRecordMaps(ref _day_sales, StringTable.GetString(256778), StringTable.GetString(256919),
                    StringTable.GetString(256761) + prd_key_1.ToString(), false)
                || _day_sales.Count <= 0 )
                return salArance;

            for( int l = 0;l < _day_sales.Count;l++ ) {
                dr = (Hashtable)_day_sales[l];

                mpt = NumberParser2.ParseInt(Convert.ToString(dr[StringTable.GetString(256011)]));
                filter = StringTable.GetString(256413) + mpt.ToString() + StringTable.GetString(256038) + pmt + StringTable.GetString(256780);

                // The blank-field test reads the outer row, because dr is only reassigned inside
                // the block that follows. Convert.ToString of a missing entry yields an empty
                // string, so a missing field counts as blank.
                if( Helper.FillRecordMaps(ref tb_item_long, StringTable.GetString(258033), StringTable.GetString(256919), filter, false)
                    && Convert.ToString(dr[StringTable.GetString(258014)]).Trim() != ""
                    && !prdT.Contains(mpt) ) {
                    for( int y = 0;y < tb_item_long.Count;y++ ) {
                        // Overwrites dr, which the next outer iteration reassigns before reading
                        // it again.
                        dr = (Hashtable)tb_item_long[y];
                        amount = Convert.ToString(dr[StringTable.GetString(258004)]);
                        salArance += NumberParser2.ParseFloat(amount);
                    }
                }

                // Added even when the conditions failed. Example: if the first row with mpt 5 has
                // a blank field, a later row with mpt 5 is still skipped.
                prdT.Add(mpt);
            }

            return salArance;
        }

        internal float SumMatchingAmounts(string m_prd_no) {
            ArrayList _day_sales = new ArrayList();

            float m_sales = 0f;

            string _f = "";
            // With an empty m_prd_no the filter passed on is also empty; otherwise the value is
            // wrapped between two fragments.
            if( m_prd_no != "" ) {
                _f = StringTable.GetString(257966) + m_prd_no + StringTable.GetString(257886);
            }

            // A failed query leaves the total at 0.
            if( Helper.FillRecordMaps(ref _day_sales, StringTable.GetString(257876), StringTable.GetString(257862), _f, false) ) {
                for( int i = 0;i < _day_sales.Count;i++ ) {
                    Hashtable dr = (Hashtable)_day_sales[i];

                    float qty = NumberParser2.ParseFloat(Convert.ToString(dr[StringTable.GetString(257852)]));

                    // Every returned row is added, whatever its count or content.
                    m_sales = m_sales + qty;
                }
            }

            return m_sales;
        }

        internal Dictionary<string, float> GroupTotalsByKey(string m_prd_no) {
            var m_tkpg = new Dictionary<string, float>();

            ArrayList _day_sales = new ArrayList(), _val_sls = new ArrayList();

            string _f = "";
            if( m_prd_no != "" ) {
                _f = StringTable.GetString(262062) + m_prd_no + StringTable.GetString(261719);
            }

            // Two-level query: the first lists keys, and each key drives a second query whose rows
            // are summed into groups.
            if( Helper.FillRecordMaps(ref _day_sales, StringTable.GetString(261713), StringTable.GetString(261650), _f, false) ) {
                for( int i = 0;i < _day_sales.Count;i++ ) {
                    string m_key = Convert.ToString(((Hashtable)_day_sales[i])[StringTable.GetString(261650)]);
                    // _f is reused for the inner filter once the outer query has been issued.
                    _f = StringTable.GetString(261640) + m_key + StringTable.GetString(261719);

                    if( Helper.FillRecordMaps(ref _val_sls, StringTable.GetString(261614), StringTable.GetString(261650), _f, false) ) {
                        for( int j = 0;j < _val_sls.Count;j++ ) {
                            Hashtable _flt = (Hashtable)_val_sls[j];
                            float m_sale = NumberParser2.ParseFloat(Convert.ToString(_flt[StringTable.GetString(261586)]));

                            // Trimmed so that names differing only in surrounding spaces share one
                            // group.
                            string m_grp = Convert.ToString(_flt[StringTable.GetString(261575)]).Trim();

                            // A key that occurs twice in the outer result adds its inner rows
                            // twice.
                            if( m_tkpg.ContainsKey(m_grp) ) {
                                m_tkpg[m_grp] = m_tkpg[m_grp] + m_sale;
                                continue;
                            }

                            m_tkpg[m_grp] = m_sale;
                        }
                    }
                }
            }
            // Empty when the outer query fails or returns no rows.
            return m_tkpg;
        }

        internal float TotalByKey(string m_prd_no) {
            // The sum of the group totals equals the sum of every inner amount that
            // GroupTotalsByKey read, so grouping does not change the result.
            Dictionary<string, float> tk_pg_1 = GroupTotalsByKey(m_prd_no);
            float msale1 = 0f;

            foreach( string key in tk_pg_1.Keys )
                msale1 += tk_pg_1[key];

            return msale1;
        }

        internal string GetFirstValue(string _pmt) {
            string _rings = "";

            ArrayList _prdr = new ArrayList();

            // The argument is inserted between two fragments to build the filter.
            string _f = StringTable.GetString(261419) + _pmt + StringTable.GetString(258569);

            // Returns an empty string if the query fails or matches no rows; otherwise only the
            // first row's field is read.
            if( Helper.FillRecordMaps(ref _prdr, StringTable.GetString(258567), StringTable.GetString(258555), _f, false)
                && _prdr.Count > 0 ) {
                _rings = Convert.ToString(((Hashtable)_prdr[0])[StringTable.GetString(197384)]);
            }

            return _rings;
        }

        internal static string MapCategoryName(string m_pn) {
            // Checks 18 fixed pairs in order and returns the partner of the first match. Any other
            // value is returned unchanged, so callers receive their input back when nothing
            // matches.
            if( m_pn == StringTable.GetString(197340) ) return StringTable.GetString(196644);

            if( m_pn == StringTable.GetString(196626) ) return StringTable.GetString(198445);

            if( m_pn == StringTable.GetString(198435) ) return StringTable.GetString(198412);

            if( m_pn == StringTable.GetString(197933) ) return StringTable.GetString(197931);

            if( m_pn == StringTable.GetString(202544) ) return StringTable.GetString(202524);

            if( m_pn == StringTable.GetString(202516) ) return StringTable.GetString(202514);

            if( m_pn == StringTable.GetString(202459) ) return StringTable.GetString(202435);

            if( m_pn == StringTable.GetString(202417) ) return StringTable.GetString(202415);

            if( m_pn == StringTable.GetString(202408) ) return StringTable.GetString(202406);

            if( m_pn == StringTable.GetString(202396) ) return StringTable.GetString(202394);

            if( m_pn == StringTable.GetString(202384) ) return StringTable.GetString(202382);

            if( m_pn == StringTable.GetString(202355) ) return StringTable.GetString(202353);

            if( m_pn == StringTable.GetString(202342) ) return StringTable.GetString(202340);

            if( m_pn == StringTable.GetString(202334) ) return StringTable.GetString(202332);

            if( m_pn == StringTable.GetString(202304) ) return StringTable.GetString(202302);

            if( m_pn == StringTable.GetString(202292) ) return StringTable.GetString(202290);

            if( m_pn == StringTable.GetString(202282) ) return StringTable.GetString(202280);

            if( m_pn == StringTable.GetString(202269) ) return StringTable.GetString(202267);

            return m_pn;
        }
}
