/*
 * Tokenizes the whole command text at once in Init, tagging each token with its kind, text, line
 * and column, then hands the tokens out one by one through Scan. Both methods share per-thread
 * state, so Init must run first, on the same thread that parses. The list always ends with one EOF
 * token.
 */
namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;

	internal class Token
	{
		public const int EOF = 0;
		public const int Ident = 1;
		public const int Number = 2;
		public const int String = 3;
		public const int Param = 4;
		public const int Symbol = 5;

		public int kind;
		public string val;
		public int line;
		public int col;
	}

	/// <summary>
	/// Divide o comando em tokens: identificadores, números, textos entre aspas (simples ou
	/// duplas, a aspa dobrada é a própria aspa), parâmetros @nome e símbolos. O estado é por thread.
	/// </summary>
	internal class Scanner
	{
		[ThreadStatic]
		private static ArrayList objTokens;
		[ThreadStatic]
		private static int iPos;

		private static readonly string[] sTwoCharSymbols = {"!=", "<>", "<=", ">="};

		public static void Init(Stream objStream)
		{
			string s = new StreamReader(objStream, Encoding.Default).ReadToEnd();
			objTokens = new ArrayList();
			iPos = 0;
			int i = 0, line = 1, col = 1;
			while(i < s.Length)
			{
				char c = s[i];
				if(c == '\n')
				{
					line++;
					col = 1;
					i++;
					continue;
				}
				if(char.IsWhiteSpace(c))
				{
					i++;
					col++;
					continue;
				}
				int start = i;
				Token t = new Token();
				t.line = line;
				t.col = col;
				if(char.IsLetter(c) || c == '_')
				{
					t.kind = Token.Ident;
					while(i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_'))
						i++;
				}
				else if(char.IsDigit(c) || (c == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
				{
					// A minus sign starts a number only when a digit follows it, so x-1 scans as x
					// and then -1; dots are taken freely, so 1.2.3 becomes one token.
					t.kind = Token.Number;
					i++;
					while(i < s.Length && (char.IsDigit(s[i]) || s[i] == '.'))
						i++;
				}
				else if(c == '"' || c == '\'')
				{
					t.kind = Token.String;
					StringBuilder sb = new StringBuilder();
					i++;
					// A doubled quote stays in the string: with 'it''s', the first quote is
					// skipped and the second is appended, giving it's.
					while(i < s.Length && (s[i] != c || (i + 1 < s.Length && s[i + 1] == c)))
					{
						if(s[i] == c)
							i++;
						sb.Append(s[i]);
						i++;
					}
					i++;
					t.val = sb.ToString();
				}
				else if(c == '@')
				{
					t.kind = Token.Param;
					i++;
					while(i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@'))
						i++;
				}
				else
				{
					t.kind = Token.Symbol;
					i++;
					// The first two characters are matched as a pair, so <= becomes one token
					// while =< becomes = and then <.
					if(i < s.Length && Array.IndexOf(sTwoCharSymbols, s.Substring(start, 2)) != -1)
						i++;
				}
				if(t.val == null)
					t.val = s.Substring(start, i - start);
				col += i - start;
				objTokens.Add(t);
			}
			Token eof = new Token();
			eof.kind = Token.EOF;
			eof.val = "";
			eof.line = line;
			eof.col = col;
			objTokens.Add(eof);
		}

		/// <summary>
		/// Próximo token; no fim, o token EOF se repete.
		/// </summary>
		public static Token Scan()
		{
			Token t = (Token)objTokens[iPos];
			// The position stops at the last entry, so every call after the end returns the same
			// EOF token.
			if(iPos < objTokens.Count - 1)
				iPos++;
			return t;
		}
	}
}
