using System.Collections;

namespace AlvoVex.Data.LB
{
	/// <summary>
	/// Query by form: the criteria of the next Fill, all of which a record must meet. A field may
	/// take several criteria. A value may start with &gt;=, &lt;=, &gt; or &lt;; an empty value
	/// asks for an empty field. An empty field name takes the value as a free-text query over any
	/// field (an empty one adds no criterion).
	/// </summary>
	public class QBF
	{
		private ArrayList objCriteria = new ArrayList();

		public void Clear()
		{
			this.objCriteria.Clear();
		}

		public void Add(string sField, string sValue)
		{
			this.objCriteria.Add(new string[] { sField, sValue });
		}

		/// <summary>
		/// The LightBase query, for example: ADMIN[owner] E &gt;=09:30[time] E (meeting); * for none.
		/// </summary>
		public override string ToString()
		{
			ArrayList objTerms = new ArrayList();

			foreach (string[] sCriterion in this.objCriteria)
			{
				string sField = sCriterion[0];
				string sValue = sCriterion[1] == null ? "" : sCriterion[1];

				if (sField == null || sField == "")
				{
					if (sValue.Trim() != "")
						objTerms.Add("(" + sValue + ")");
					continue;
				}

				string sOperator = "";
				foreach (string sPrefix in new string[] { ">=", "<=", ">", "<" })
				{
					if (sValue.StartsWith(sPrefix))
					{
						sOperator = sPrefix;
						sValue = sValue.Substring(sPrefix.Length);
						break;
					}
				}

				if (sValue == "")
					sValue = "!";
				else if (sValue.IndexOf(" ") != -1)
					sValue = "\"" + sValue + "\"";

				objTerms.Add(sOperator + sValue + "[" + sField + "]");
			}

			return objTerms.Count == 0 ? "*" : string.Join(" E ", (string[])objTerms.ToArray(typeof(string)));
		}
	}
}
