/*
 * Runs a configured SQL report. Named placeholders in the configured query and CTE text are filled
 * from the filter's condition, and the query is wrapped in a paged, ordered, filtered statement
 * plus a count-and-sum statement, both sent as one batch. PrepareParameters must run before
 * BuildQuerySql and BuildTotalSql, because ApplyParameters reads the Parameters dictionary it
 * fills. The first result table becomes the page of rows, with flagged string columns translated.
 * The second gives the total count and the column sums, which are copied into a detached summary
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ALROREN.Report.Expressions;
using ALROREN.Report.Models;
using TordeNia.Common.Data;
using TordeNia.Common.Localization;

namespace ALROREN.Report.Providers
{
	public class ParameterSqlReportProvider : ReportProviderBase
	{
		#region QueryTemplate

		/// <summary>
		/// Braces mark the placeholders that BuildQuerySql fills. "with", or the configured CTE
		/// plus a comma, is prepended so the text forms a WITH clause. Rows are numbered after
		/// filtering, so from 40 and to 60 returns rows 41 to 60.
		/// </summary>
		static readonly string SQL_TEMPLATE_QUERY = " __inner_cte as ({body})\r\n"
														+ @"            select {field}
            from 
            (
	            select ROW_NUMBER() over(order by {orderby}) _row_number
		            ,*
	            from __inner_cte
                where {condition}
            ) T
            where T._row_number>{from} and T._row_number<={to}";

		/// <summary>
		/// Yields one row holding _cnt and, when requested columns are flagged Total, a SUM aliased
		/// by each column's own name, which PrepareSummary relies on.
		/// </summary>
		static readonly string SQL_TEMPLATE_TOTAL = " __inner_cte as ({body})\r\n"
													+ @"                select count(1) _cnt {total} from __inner_cte where {condition}";

		#endregion

		protected DbContext Db { get; private set; }

		protected ReportConfig Config { get; private set; }

		protected ITranslate T { get; private set; }

		protected Dictionary<string, string> Parameters { get; private set; }

		public ParameterSqlReportProvider(DbContext db, ReportConfig config, ITranslate t)
		{
			Db = db;
			Config = config;
			T = t;
			Parameters = new Dictionary<string, string>();
		}

		public override ReportResult Handle(Filter filter)
		{
			// When no fields are requested, every configured column header is returned.
			if (filter.Fields == null || filter.Fields.Count() == 0)
			{
				filter.Fields = Config.ColumnHeaders.Select(i => i.Field);
			}

			var pageIndex = filter.GetValue<int>("pageIndex");
			var pageSize = filter.GetValue<int>("pageSize");
			// Without pagination, or with a zero page size, a page spans int.MaxValue rows. For
			// example, pageIndex 2 with pageSize 20 gives from 40 and to 60.
			pageSize = Config.EnablePagination && pageSize != 0
					? pageSize
					: int.MaxValue;

			var from = pageIndex * pageSize;
			var to = from + pageSize;

			PrepareParameters(filter);
			var querySql = BuildQuerySql(filter, from, to);

			var totalSql = BuildTotalSql(filter);

			// The semicolon sends both statements in one batch, so the page is expected in
			// Tables[0] and the totals in Tables[1]. With fewer tables, Handle returns null.
			var ds = Db.QueryDataSet(querySql + ";" + totalSql);

			if (ds != null && ds.Tables != null && ds.Tables.Count > 1)
			{
				Translate(ds.Tables[0]);

				var total = (int)ds.Tables[1].Rows[0]["_cnt"];

				// NewRow gives the summary the page's schema without adding it to the table.
				var summary = ds.Tables[0].NewRow();

				PrepareSummary(ds.Tables[1], summary);

				var result = new ReportResult();
				result.Table = ds.Tables[0];

				result.Count = total;
				result.Summary = summary;
				result.EnablePagination = Config.EnablePagination;
				result.Name = Config.Name;
				result.ShowSeqNo = true;
				result.SeqNoDisplay = T.T("序号");

				result.SetHeader(Config.Header);

				return result;
			}

			return null;
		}

		/// <summary>
		/// Names come from the braces in Query.Body and Query.CTE; with none, Parameters is left
		/// unchanged. Otherwise the condition must be a binary expression. Its separated parts are
		/// read as a parameter name on the left and a string constant on the right. Every name must
		/// appear, or ArgumentException lists the missing ones, and a repeated name makes
		/// ToDictionary throw.
		/// </summary>
		private void PrepareParameters(Filter filter)
		{
			var ps = GetQueryParameters();

			if (ps.Count() == 0) return;

			var s = new SeparateExpression(ps);

			var be = filter.Condition as BinaryExpression;
			if (be == null) throw new ArgumentException(string.Format("缺少参数{0}", string.Join(",", ps)));

			s.Seperate(filter.Condition as BinaryExpression);

			IEnumerable<BinaryExpression> exps = s.Expressions;
			var all = exps.Select(i => (ParameterExpression)i.Left).Cast<ParameterExpression>().Select(i => i.Name);

			var diff = ps.Except(all);
			if (diff.Count() > 0) throw new ArgumentException(string.Format("缺少参数{0}", string.Join(",", diff)));

			Parameters = exps.ToDictionary(i => (i.Left as ParameterExpression).Name, i => (string)(i.Right as ConstantExpression).Value);
		}

		/// <summary>
		/// Only string columns whose header has T set are translated, cell by cell through T.T, and
		/// DBNull cells are skipped.
		/// </summary>
		private void Translate(DataTable dt)
		{
			if (dt == null || dt.Rows == null || dt.Rows.Count == 0) return;

			var columns = dt.Columns.Cast<DataColumn>()
				.Where(i => i.DataType == typeof(string))
				.Join(Config.ColumnHeaders.Where(i => i.T), o => o.ColumnName, i => i.Field, (o, i) => o)
				.ToList();

			if (columns.Count == 0) return;

			foreach (DataRow row in dt.Rows)
			{
				foreach (var column in columns)
				{
					if (row[column] == DBNull.Value) continue;
					row[column] = T.T((string)row[column]);
				}
			}
		}

		/// <summary>
		/// Each run of word characters directly before a closing brace is replaced by that
		/// parameter's value, with single quotes doubled. The braces stay until the Build methods
		/// strip them. A name missing from Parameters makes the indexer throw.
		/// </summary>
		private string ApplyParameters(string statement)
		{
			const string PATTERN_PARAMETER = @"(?!=\{)\w+(?=\})";
			var regParamter = new Regex(PATTERN_PARAMETER, RegexOptions.Multiline);

			return regParamter.Replace(statement, i =>
			{
				var v = string.Empty;

				v = Parameters[i.Value]?.Replace("'", "''");

				return v;
			});
		}

		protected virtual string BuildQuerySql(Filter filter, int from, int to)
		{
			var where = filter.GetWhere();

			where = where != null ? where : " 1=1 ";

			const string PATTERN = @"(?!=\{)\w+(?=\})";
			var body = ApplyParameters(Config.Query.Body);
			// Requested fields that match no configured header, ignoring case, are dropped.
			var fields = string.Join(",", filter.Fields.Where(f => Config.ColumnHeaders.Any(h => string.Equals(h.Field, f, StringComparison.OrdinalIgnoreCase))));

			var reg = new Regex(PATTERN, RegexOptions.Multiline);
			// Regex.Replace does not rescan inserted text, so braces inside body or condition are
			// not filled again. Names not in the switch become empty.
			var sql = reg.Replace(SQL_TEMPLATE_QUERY, i =>
			{
				var rs = string.Empty;

				switch (i.Value)
				{
					case "from": rs = from.ToString(); break;

					case "to": rs = to.ToString(); break;

					case "body": rs = body; break;

					case "condition": rs = where; break;

					case "field": rs = fields; break;

					case "orderby":
						{
							// Requested orders go to GenOrder; with none, its parameterless
							// overload supplies the default ordering.
							rs = filter.Orders.Count() > 0 ? Config.Query.GenOrder(filter.Orders) : Config.Query.GenOrder();

							break;
						}
				}

				return rs;
			});

			var cte = ApplyParameters(Config.Query.CTE);
			cte = string.IsNullOrWhiteSpace(cte) ? "with" : cte + ",";
			sql = cte + sql;

			// Removes the braces left around filled placeholders, and also any other brace in the
			// SQL.
			return sql.Replace("{", string.Empty).Replace("}", string.Empty);
		}

		protected virtual string BuildTotalSql(Filter filter)
		{
			// Only columns that are flagged Total and also requested are summed.
			var totalConlumns = Config.ColumnHeaders.Where(i => i.Total && filter.Fields.Contains(i.Field));
			string total = string.Empty;
			if (totalConlumns != null && totalConlumns.Count() > 0)
			{
				var cols = totalConlumns.Select(i => string.Format("SUM({0}) {0}", i.Field));

				total = "," + string.Join(",", cols);
			}

			var where = filter.GetWhere();

			where = where != null ? where : " 1=1 ";

			const string PATTERN = @"(?!=\{)\w+(?=\})";
			var cte = ApplyParameters(Config.Query.CTE);
			var reg = new Regex(PATTERN, RegexOptions.Multiline);

			// When Total.Body is set, the count runs over Total.Body and Total.CTE instead of the
			// query's own. Their placeholders still come from Parameters, which holds only names
			// found in the query's body and CTE.
			var self = !string.IsNullOrWhiteSpace(Config.Total.Body) ? true : false;

			var sql = reg.Replace(SQL_TEMPLATE_TOTAL, i =>
			{
				var rs = string.Empty;

				switch (i.Value)
				{
					case "body":

						rs = !self ? ApplyParameters(Config.Query.Body)
										: ApplyParameters(Config.Total.Body);

						break;

					case "condition": rs = where; break;

					case "total": rs = total; break;
				}

				return rs;
			});

			sql = (self ? string.IsNullOrWhiteSpace(Config.Total.CTE) ? "with" : ApplyParameters(Config.Total.CTE) + ","
				: string.IsNullOrWhiteSpace(Config.Query.CTE) ? "with" : ApplyParameters(Config.Query.CTE) + ",")
				+ sql;

			return sql.Replace("{", string.Empty).Replace("}", string.Empty);
		}

		/// <summary>
		/// Copies each sum from the single totals row into the summary by column name, skipping
		/// _cnt. Summed columns are requested headers, so they also exist in the page table.
		/// </summary>
		private void PrepareSummary(DataTable dt, DataRow summary)
		{
			foreach (DataColumn dc in dt.Columns)
			{
				if (dc.ColumnName != "_cnt")
				{
					summary[dc.ColumnName] = dt.Rows[0][dc.ColumnName];
				}
			}
		}

		/// <summary>
		/// Collects the distinct placeholder names in the query body and CTE, using the same
		/// pattern that ApplyParameters replaces.
		/// </summary>
		private IEnumerable<string> GetQueryParameters()
		{
			const string PATTERN_PARAMETER = @"(?!=\{)\w+(?=\})";

			var reg = new Regex(PATTERN_PARAMETER, RegexOptions.Multiline);

			var ms = reg.Matches(Config.Query.Body);

			var rs = new HashSet<string>();

			foreach (Match m in ms)
			{
				if (!rs.Contains(m.Value)) rs.Add(m.Value);
			}

			ms = reg.Matches(Config.Query.CTE);

			foreach (Match m in ms)
			{
				if (!rs.Contains(m.Value)) rs.Add(m.Value);
			}

			return rs;
		}
	}
}
