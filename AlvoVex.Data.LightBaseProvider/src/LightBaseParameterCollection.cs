using System;
using System.Collections;
using System.Data;

namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Parâmetros de um LightBaseCommand. Os nomes não levam o "@" do comando; o compilador cria
	/// cada parâmetro que encontra no texto, e Add(nome, valor) apenas troca o valor de um já criado.
	/// </summary>
	public sealed class LightBaseParameterCollection : CollectionBase, IDataParameterCollection
	{
		public object this[string parameterName]
		{
			get
			{
				int index = IndexOf(parameterName);
				return index < 0 ? null : List[index];
			}
			set
			{
				int index = IndexOf(parameterName);
				if(index < 0)
					List.Add(value);
				else
					List[index] = value;
			}
		}

		public LightBaseParameter Add(string parameterName, object value)
		{
			LightBaseParameter objParam = (LightBaseParameter)this[parameterName];
			if(objParam == null)
			{
				objParam = new LightBaseParameter(parameterName.TrimStart('@'), value);
				List.Add(objParam);
			}
			else
				objParam.Value = value;
			return objParam;
		}

		public bool Contains(string parameterName)
		{
			return IndexOf(parameterName) != -1;
		}

		public int IndexOf(string parameterName)
		{
			for(int i = 0; i < List.Count; i++)
			{
				if(string.Compare(((IDataParameter)List[i]).ParameterName, parameterName.TrimStart('@'), true) == 0)
					return i;
			}
			return -1;
		}

		public void RemoveAt(string parameterName)
		{
			RemoveAt(IndexOf(parameterName));
		}

		public void CopyTo(IDataParameter[] array)
		{
			List.CopyTo(array, 0);
		}
	}
}
