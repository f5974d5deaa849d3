using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.SMO.Base;

namespace GarteRen.WF.Controls
{
	/// <summary>
	/// Udostępnia metody do zarządzania listami cofanych i ponowionych operacji.
	/// </summary>
	class UndoManager<T> : ClassBase
	{
		// Stos do operacji cofnięć
		StackExtra<T> _undo;
		// Stos do operacji ponowień
		StackExtra<T> _redo = new StackExtra<T>();

		/// <summary>
		/// Inicjalizuje nową instancje.
		/// </summary>
		public UndoManager() : this(100, 20) { }
		/// <summary>
		/// Inicjalizuje nową instancje.
		/// </summary>
		/// <param name="maxUndo"> Początkowa pojemność stosu zawierającego operacje przywracających zmiany. </param>
		/// <param name="leftTrimUndo"> Ilość elementów cofania która zostanie pozbawiona z lewej strony w przypadku przekroczenia pojemności. </param>
		public UndoManager(Int32 maxUndo, Int32 leftTrimUndo)
		{
			_undo = new StackExtra<T>(maxUndo, leftTrimUndo);

			LastKey = Keys.None;

			CanUndo = true;
			CanPushUndo = true;
			CanClearUndo = true;

			CanRedo = true;
			CanPushRedo = true;
			CanClearRedo = true;
		}

		/// <summary>
		/// Procedura służąca do czyszczenia zasobów instancji.
		/// </summary>
		protected override void Cleaner()
		{
			try
			{
				if (_undo != null)
				{
					ClearUndo();
					_undo = null;
				}
				if (_redo != null)
				{
					ClearRedo();
					_redo = null;
				}
			}
			catch { }
		}

		/// <summary>
		/// Pobiera wyliczacz dla stosu danych cofnięć.
		/// </summary>
		/// <returns> Obiekt do iterowania po danych stosu cofnięć. </returns>
		internal IEnumerator<T> GetEnumeratorUndo() { return _undo.GetEnumerator(); }
		/// <summary>
		/// Pobiera wyliczacz dla stosu danych ponowień.
		/// </summary>
		/// <returns> Obiekt do iterowania po danych stosu ponowień. </returns>
		internal IEnumerator<T> GetEnumeratorRedo() { return _redo.GetEnumerator(); }

		/// <summary>
		/// Wstawia obiekt na górę stosu cofnięć.
		/// </summary>
		/// <param name="item"> Element do przesunięcia na stos cofnięć. </param>
		public void PushUndo(T item) { PushUndo(item, Keys.None, false); }
		/// <summary>
		/// Wstawia obiekt na górę stosu cofnięć.
		/// </summary>
		/// <param name="item"> Element do przesunięcia na stos cofnięć. </param>
		/// <param name="key"> Kod klawisza representujący reakcję na zdarzenie klawiatury. </param>
		/// <param name="clearRedo"> Wartość określająca czy należy wyczyścić stos ponowień. </param>
		public void PushUndo(T item, Keys key, Boolean clearRedo)
		{
			// Jeżeli można wstawić na stos operacje cofnięć
			if (CanPushUndo)
			{
				// Wstawia obiekt na górę stosu cofnięć
				_undo.Push(item);

				// Ustawia ostatnią pozycję
				LastKey = key;

				// Jeżeli należy wyczyścić stos ponowień
				if (clearRedo)
					// Czyści stos ponowień
					ClearRedo();
			}
		}

		/// <summary>
		/// Próbuje usunąć i wrócić odwołanie obiektu na początku stosu cofnięć..
		/// </summary>
		/// <returns> true jeżeli obiekt jest pobrany z začątku stosu cofnięć; w przeciwnym razie, false. </returns>
		public Boolean TryUndo() { T item; return TryUndo(out item); }
		/// <summary>
		/// Próbuje usunąć i wrócić odwołanie obiektu na początku stosu cofnięć..
		/// </summary>
		/// <param name="item"> Obiekt pobrany z początku stosu cofnięć. </param>
		public Boolean TryUndo(out T item)
		{
			if (CanUndo)
			{
				// Usuwa i zwraca obiekt od góry stosu cofnięć
				return _undo.TryPop(out item);
			}
			else
			{
				item = default(T);
				return false;
			}
		}

		/// <summary>
		/// Próbuje zwrócic odwołanie obiektu na początku stosu cofnięć bez usuwania go.
		/// </summary>
		/// <param name="item"> Obiekt pobrany z początku stosu cofnięć. </param>
		public Boolean TryUndoPeek(out T item) { return _undo.TryPeek(out item); }

		/// <summary>
		/// Czyści wszystkie operacje cofnięć.
		/// </summary>
		public void ClearUndo()
		{
			if (CanClearUndo && UndoCount > 0)
			{
				_undo.Clear();
			}
		}

		/// <summary>
		/// Wstawia obiekt na początek stosu ponowień.
		/// </summary>
		/// <param name="item"> Element do przesunięcia na stos ponowień. </param>
		public void PushRedo(T item)
		{
			// Jeżeli można wstawić na stos operacje ponowień
			if (CanPushRedo)
			{
				// Wstawia obiekt na górę stosu ponowień
				_redo.Push(item);
			}
		}

		/// <summary>
		/// Próbuje usunąć i wrócić odwołanie obiektu na początku stosu ponowień.
		/// </summary>
		/// <returns> true jeżeli obiekt jest pobrany z początku stosu ponowienia; w przeciwnym razie, false. </returns>
		public Boolean TryRedo() { T item; return TryRedo(out item); }
		/// <summary>
		/// Próbuje usunąć i wrócić odwołanie obiektu na początku stosu ponowień.
		/// </summary>
		/// <param name="item"> Obiekt pobrany z początku stosu ponowienia. </param>
		/// <returns> true jeżeli obiekt jest pobrany z počtku stosu ponowień; w przeciwnym razie, false. </returns>
		public Boolean TryRedo(out T item)
		{
			if (CanRedo)
			{
				// Usuwa i zwraca obiekt od góry stosu ponowień
				return _redo.TryPop(out item);
			}
			else
			{
				item = default(T);
				return false;
			}
		}

		/// <summary>
		/// Próbuje zwrócic odwołanie obiektu na początku stosu ponowień bez usuwania go.
		/// </summary>
		/// <param name="item"> Obiekt pobrany z początku stosu ponowień. </param>
		public Boolean TryRedoPeek(out T item) { return _redo.TryPeek(out item); }

		/// <summary>
		/// Czyści wszystkie operacje ponowień.
		/// </summary>
		public void ClearRedo()
		{
			if (CanClearRedo && RedoCount > 0)
			{
				_redo.Clear();
			}
		}

		/// <summary>
		/// Pobiera ostatni zdarzenie klawiatury reprezentujący typ zmiany tekstu (tylko właściwość tylko do odczytu).
		/// </summary>
		public Keys LastKey { get; private set; }

		/// <summary>
		/// Pobiera ilość elementów w stosie cofnięć (tylko właściwość tylko do odczytu).
		/// </summary>
		public Int32 UndoCount { get { return _undo.Count; } }
		/// <summary>
		/// Pobiera ilość elementów w stosie ponowień (tylko właściwość tylko do odczytu).
		/// </summary>
		public Int32 RedoCount { get { return _redo.Count; } }

		/// <summary>
		/// Pobiera lub określa czy można cofnąć ostatnią wykonaną operację.
		/// </summary>
		public Boolean CanUndo { get; set; }
		/// <summary>
		/// Pobiera lub określa czy można wstawić cofnięcie na stos cofnięć.
		/// </summary>
		public Boolean CanPushUndo { get; set; }
		/// <summary>
		/// Pobiera lub określa czy można wyczyścić cofnięcie na stosie cofnięć.
		/// </summary>
		public Boolean CanClearUndo { get; set; }

		/// <summary>
		/// Pobiera lub określa czy można ponowić ostatnią cofniętą operację.
		/// </summary>
		public Boolean CanRedo { get; set; }
		/// <summary>
		/// Pobiera lub określa czy można wstawić ponowienie na stos ponowień.
		/// </summary>
		public Boolean CanPushRedo { get; set; }
		/// <summary>
		/// Pobiera lub określa czy można wyczyścić ponowienie na stosie ponoeień.
		/// </summary>
		public Boolean CanClearRedo { get; set; }
	}
}
