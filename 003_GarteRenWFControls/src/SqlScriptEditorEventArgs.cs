using System;
using System.Collections.Generic;
using System.Threading;

using GarteRen.WF.Controls.SQLCommandParser;

namespace GarteRen.WF.Controls
{
	/// <summary>
	/// Zapewnia dane dla zdarzeń Query, Query_Async oraz Query_Explain.
	/// </summary>
	public class SqlScriptEditorQueryTypeEventArgs : EventArgs
	{
		/// <summary>
		/// Inicjalizuje nową instancję.
		/// </summary>
		internal SqlScriptEditorQueryTypeEventArgs(QueryTypes queryType, Boolean exists, CancellationTokenSource cancellationToken)
		{
			QueryType = queryType;
			Exists = exists;

			CancellationToken = cancellationToken;
		}

		/// <summary>
		/// Pobiera rodzaj wykonywaneego zapytania (tylko właściwość tylko do odczytu).
		/// </summary>
		public QueryTypes QueryType { get; private set; }
		/// <summary>
		/// Pobiera strukturę bieżącego zapytania (tylko właściwość tylko do odczytu).
		/// </summary>
		public Boolean Exists { get; private set; }

		/// <summary>
		/// Pobiera lub ustawia zapytanie jakie zostanie wykonane (właściwość tylko do odczytu/zapisu).
		/// </summary>
		public String Query { get; set; }

		/// <summary>
		/// Pobiera token wykonywanej operacji (tylko właściwość tylko do odczytu).
		/// </summary>
		public CancellationTokenSource CancellationToken { get; private set; }

		/// <summary>
		/// Pobiera, lub określa etykietę przeznaczoną do zmiany informacji statusu (właściwość odczytu i zapisu).
		/// </summary>
		public String StatusInfo { get; set; }
	}

	/// <summary>
	/// Zapewnia dane dla zdarzeń Execute oraz Execute_Async.
	/// </summary>
	public class SqlScriptEditorExecuteEventArgs : EventArgs
	{
		/// <summary>
		/// Inicjalizuje nową instancję.
		/// </summary>
		internal SqlScriptEditorExecuteEventArgs(String script, Boolean parse, CancellationTokenSource cancellationToken)
		{
			Script = script;
			Parse = parse;

			CancellationToken = cancellationToken;
		}

		/// <summary>
		/// Zwraca tablicę wejściowych tekstów przeanalizowanych pod względem wsadów zapytań.
		/// </summary>
		/// <param name="removeComments"> Wartość wskazująca, czy należy usunąć zawartość komentarza dla zwróconych wsadów zapytań. </param>
		/// <param name="removePrints"> Wartość wskazująca, czy należy usunąć zawartość komunikatu dla zwróconych wsadów zapytań. </param>
		/// <returns> Tablica tekstu znaków przeanalizowanych wsadów zapytań. </returns>
		public List<String> GetBatches(Boolean removeComments, Boolean removePrints)
		{
			return SqlBuilderRanges.GetBatches(Script, removeComments, removePrints, false);
		}

		/// <summary>
		/// Pobiera tekst wykonywanego skryptu (tylko właściwość tylko do odczytu).
		/// </summary>
		public String Script { get; private set; }
		/// <summary>
		/// Pobiera wartość określająca czy wykonywany tekst skryptu jest przekazany do analizowania pod względem wsadów zapytań (tylko właściwość tylko do odczytu).
		/// </summary>
		public Boolean Parse { get; private set; }

		/// <summary>
		/// Pobiera token wykonywanej operacji (tylko właściwość tylko do odczytu).
		/// </summary>
		public CancellationTokenSource CancellationToken { get; private set; }

		/// <summary>
		/// Pobiera, lub określa etykietę przeznaczoną do zmiany informacji statusu (właściwość odczytu i zapisu).
		/// </summary>
		public String StatusInfo { get; set; }
	}
}
