/*
 * Fills the server, database and network-protocol combo boxes of the dialog and runs the slow work
 * (server discovery, database listing, connecting) on background tasks, while binding and
 * reselecting happen on the UI thread. Each async operation creates _cancellationTokenSource at
 * its start, and its finally block disposes the source and sets the field to null. While the field
 * is non-null, ClickActions turns Cancel, Test and Connect clicks into a cancel request. The
 * database list keeps two pseudo entries, the default-database text at index 0 and the search text
 * just below it, ahead of the sorted real names. Every button click is first offered to
 * OnButtonClick, and the built-in action runs only when that returns false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using GarteRen.WF.Controls.Data.Common;
using GarteRen.WF.Controls.Data.SqlClient;
using GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
	public sealed partial class SqlConnectionDialog
	{
		#region SqlConnectionDialog Database Names Members

		/// <summary>
		/// Runs on a worker thread inside SearchDatabaseNames and merges the fresh server list into
		/// _databaseNames instead of replacing it, so entries that still exist keep their object
		/// identity. Only the final reordering is marshalled to the UI thread.
		/// </summary>
		private void RefreshDatabaseNames(DbConnection connection, bool includeSystemDatabases)
		{
			var refreshDatabaseNames = GetDatabases(connection, includeSystemDatabases);

			//Get list of items that are not contained in the new list
			//and must be removed from the combobox
			var toRemove = _databaseNames.
				Except(refreshDatabaseNames, new DatabaseNameEqualityComparer()).ToList();

			//Get list of items that are not contained in the combobox
			//and must be included in the combobox
			var toAdd = refreshDatabaseNames.
				Except(_databaseNames, new DatabaseNameEqualityComparer()).ToList();

			//Remove unmatched items.
			_databaseNames.RemoveAll(x =>
			{
				// An item is dropped when toRemove holds a non-user entry with the same name. A
				// toRemove entry that is itself a user element causes no removal.
				return toRemove.Any(y =>
				{
					//The userelement items maybe equal with SqlServer items.
					return y.Name == x.Name && !y.UserElement;
				});
			});

			//Include new unmatched items.
			_databaseNames.AddRange(toAdd);

			// Invoke blocks this worker until the UI thread has finished filtering, sorting and
			// placing the pseudo entries.
			this.Invoke(new Action(() =>
			{
				RefreshDatabaseNames();
			}));
		}

		/// <summary>
		/// Sorting comes before the pseudo entries are placed, because the sort can scatter them.
		/// For example, [b, Default, a, Search] sorts to some order, and the steps below then
		/// restore [Default, Search, a, b].
		/// </summary>
		private void RefreshDatabaseNames()
		{
			//Removes the system database names
			if (!IncludeSystemDatabases)            
				RemoveSystemDatabaseNames();

			_databaseNames.Sort();

			if (VisibleDefaultDatabase)            
				InsertDefaultDatabaseText();
			else
				RemoveInternalDefaultDatabaseText();

			if (VisibleSearchDatabase)
				InsertSearchDatabaseText();
			else
				RemoveInternalSearchDatabaseText();
		}

		private void InsertDefaultDatabaseText()
		{
			// The existing pseudo entry is renamed first, so a changed
			// ComboBoxItemDefaultDatabaseText is picked up and the Any check below does not add a
			// second entry.
			ChangeDefaultDatabaseText(ComboBoxItemDefaultDatabaseText);

			if (VisibleDefaultDatabase)
			{
				if (!_databaseNames.Any(x => x.IsDefaultDatabaseText))
					_databaseNames.Insert(0, new DatabaseName(ComboBoxItemDefaultDatabaseText, true, false, false, false));
			}

			MoveDefaultDatabaseText();
		}

		/// <summary>
		/// Iterates over a ToList snapshot because Move changes the list. If several default
		/// entries exist, each is moved to 0 in turn, so the last one found ends up first.
		/// </summary>
		private void MoveDefaultDatabaseText()
		{
			foreach (DatabaseName databaseName in _databaseNames.Where(x => x.IsDefaultDatabaseText).ToList())
			{
				int oldIndex = _databaseNames.IndexOf(databaseName);
				if (oldIndex > 0)
					_databaseNames.Move(oldIndex, 0);
			}
		}

		private void InsertSearchDatabaseText()
		{
			ChangeSearchDatabaseText(ComboBoxItemSearchDatabaseText);

			if (VisibleSearchDatabase)
			{
				if (!_databaseNames.Any(x => x.IsSearchDatabaseText))
				{
					// The search entry goes directly under the default entry when there is one,
					// otherwise at the top.
					int newIndex = 0;
					if (_databaseNames.Exists(x => x.IsDefaultDatabaseText))
						newIndex = 1;

					_databaseNames.Insert(newIndex, new DatabaseName(ComboBoxItemSearchDatabaseText, false, true, false, false));
				}
			}

			MoveSearchDatabaseText();
		}

		private void MoveSearchDatabaseText()
		{
			// Same target rule as in InsertSearchDatabaseText: index 1 when a default entry
			// exists, index 0 otherwise.
			int targetIndex = 0;
			if (_databaseNames.Exists(x => x.IsDefaultDatabaseText))
				targetIndex = 1;

			foreach (DatabaseName databaseName in _databaseNames.Where(x => x.IsSearchDatabaseText).ToList())
			{
				int oldIndex = _databaseNames.IndexOf(databaseName);
				if (oldIndex != targetIndex)
					_databaseNames.Move(oldIndex, targetIndex);
			}
		}

		private void ChangeDefaultDatabaseText(string defaultDatabaseText)
		{
			foreach (DatabaseName databaseName in _databaseNames.Where(x => x.IsDefaultDatabaseText))
				databaseName.Name = defaultDatabaseText;
		}

		private void ChangeSearchDatabaseText(string searchDatabaseText)
		{
			foreach (DatabaseName databaseName in _databaseNames.Where(x => x.IsSearchDatabaseText))
				databaseName.Name = searchDatabaseText;
		}

		private void RemoveInternalDefaultDatabaseText()
		{
			// Snapshot with ToList because RemoveInternal alters the list being filtered.
			foreach (DatabaseName databaseName in _databaseNames.Where(x => x.IsDefaultDatabaseText).ToList())
				_databaseNames.RemoveInternal(databaseName);
		}

		private void RemoveInternalSearchDatabaseText()
		{
			foreach (DatabaseName databaseName in _databaseNames.Where(x => x.IsSearchDatabaseText).ToList())
				_databaseNames.RemoveInternal(databaseName);
		}

		private void RemoveSystemDatabaseNames()
		{
			// Names are lowercased before the lookup because SYSTEM_DATABASE_NAMES holds
			// lower-case names, so "Master" or "TEMPDB" are filtered too.
			foreach (DatabaseName databaseName in _databaseNames.Where(x => SYSTEM_DATABASE_NAMES.Contains(x.Name.ToLower())).ToList())
				_databaseNames.Remove(databaseName);
		}

		private void ClearDatabaseNames(bool removeUserElements)
		{
			// True empties the list completely, pseudo entries and user elements included.
			if (removeUserElements)
			{
				_databaseNames.Clear();
				return;
			}

			// Keeps only UserElement entries and drops everything else.
			_databaseNames.RemoveAll(x =>
			{
				if (x.UserElement)
					return false;
					
				return true;
			});
		}

		#endregion
		#region SqlConnectionDialog Network Protocols Members

		/// <summary>
		/// Rebuilds the protocol list from the enabled client protocols, ordered by Order and
		/// grouped by Name, keeping the highest version of each name. For example, TCP 1.0 and TCP
		/// 2.0 leave only TCP 2.0. Groups follow the Order of their first member. Single throws if
		/// two entries of one name share the maximum version.
		/// </summary>
		private void LoadClientNetworkProtocols()
		{
			_clientNetworkProtocols.Clear();

			foreach (var grp in ClientNetworkProtocol.GetClientNetworkProtocols().
				Where(x => x.Enabled).
				OrderBy(x => x.Order).ToArray().GroupBy(x => x.Name))
			{
				Version maxVersion = grp.Max(v => v.Version);
				ClientNetworkProtocol protocol = grp.Single(x => x.Version == maxVersion);

				if (!_clientNetworkProtocols.Any(item => item.Name == protocol.Name))
					_clientNetworkProtocols.Add(protocol);
			}

			InsertDefaultProtocolText();			
		}

		/// <summary>
		/// The "default protocol" pseudo entry has an empty name and Order -1, and it always sits
		/// at index 0.
		/// </summary>
		private void InsertDefaultProtocolText()
		{
			ChangeDefaultProtocolText(ComboBoxItemDefaultProtocolText);

			if (!_clientNetworkProtocols.Any(x => x.Order == -1))
				_clientNetworkProtocols.Insert(0, new ClientNetworkProtocol(string.Empty, ComboBoxItemDefaultProtocolText, -1));
		}

		private void ChangeDefaultProtocolText(string protocolText)
		{
			// SingleOrDefault throws if more than one entry has Order -1.
			// InsertDefaultProtocolText adds one only when none exists.
			var protocol = _clientNetworkProtocols.SingleOrDefault(x => x.Order == -1);
			if (protocol != null)
				protocol.DisplayName = protocolText;		
		}

		#endregion
		#region SqlConnectionDialog Binding and Refresh Members

		private async Task LoadData()
		{
			try
			{
				// Created before the server refresh so that a Cancel, Test or Connect click during
				// loading cancels it through ClickActions.
				_cancellationTokenSource = new CancellationTokenSource();

				//Server
				await Task.Run(() =>
				{
					RefreshServerNames(true, _cancellationTokenSource.Token);
				});
				// Captured before DataSource is assigned, because binding makes the combo select
				// an item of its own.
				string saveServerName = this.ServerName.ToLower();
				cboServerNames.DataSource = _serverNames;
				var comboBoxServerNames = _serverNames.SingleOrDefault(x => x.Name.ToLower() == saveServerName);
				if (comboBoxServerNames != null)
					cboServerNames.SelectedItem = comboBoxServerNames;
				else
				{
					// If binding left the search pseudo entry selected, the selected profile's
					// server is used instead.
					if (cboServerNames.SelectedItem != null)
						if (((ServerName)cboServerNames.SelectedItem).IsSearchServerText)
							SafeSelectServerName(SelectedProfile);
				}

				//Database
				RefreshDatabaseNames();
				string saveDatabaseName = this.DatabaseName.ToLower();
				cboDatabaseNames.DataSource = _databaseNames;
				var comboBoxDatabaseNames = _databaseNames.SingleOrDefault(x => x.Name.ToLower() == saveDatabaseName);
				if (comboBoxDatabaseNames != null)
					cboDatabaseNames.SelectedItem = comboBoxDatabaseNames;
				else
				{
					// Second choice: the default-database pseudo entry. Third choice: the
					// profile's catalog, but only when the search entry ended up selected.
					saveDatabaseName = ComboBoxItemDefaultDatabaseText.ToLower();
					comboBoxDatabaseNames = _databaseNames.SingleOrDefault(x => x.Name.ToLower() == saveDatabaseName);
					if (comboBoxDatabaseNames != null)
						cboDatabaseNames.SelectedItem = comboBoxDatabaseNames;
					else
					{
						if (cboDatabaseNames.SelectedItem != null)
							if (((DatabaseName)cboDatabaseNames.SelectedItem).IsSearchDatabaseText)
								SafeSelectDatabaseName(SelectedProfile);
					}
				}

				//Protocols
				LoadClientNetworkProtocols();
				string saveNetworkProtocolName = this.NetworkProtocolName.ToLower();
				cboNetworkProtocols.DataSource = _clientNetworkProtocols;
				var comboBoxClientNetworkProtocols = _clientNetworkProtocols.
					SingleOrDefault(x => x.DisplayName.ToLower() == saveNetworkProtocolName);
				if (comboBoxClientNetworkProtocols != null)
					cboNetworkProtocols.SelectedItem = comboBoxClientNetworkProtocols;
				else
					cboNetworkProtocols.SelectedItem = _clientNetworkProtocols.SingleOrDefault(x => x.Order == -1);
			}
			finally
			{
				if (_cancellationTokenSource != null)
				{
					_cancellationTokenSource.Dispose();
					_cancellationTokenSource = null;
				}

			}
		}

		/// <summary>
		/// Looks the data source up in the profile's own ServerNames list, not the dialog's. A null
		/// profile or an empty DataSource clears the combo. A data source not found in that list is
		/// shown as free text with no selected item.
		/// </summary>
		private void SafeSelectServerName(SqlConnectionDialogProfile selectedProfile)
		{
			if (selectedProfile == null)
			{
				cboServerNames.SelectedItem = null;
				cboServerNames.Text = "";
				return;
			}

			if (string.IsNullOrEmpty(selectedProfile.DataSource))
			{
				cboServerNames.SelectedItem = null;
				cboServerNames.Text = "";
				return;
			}

			var comboBoxItem = selectedProfile.ServerNames.FirstOrDefault(x => 
				x.Name.ToLower() == selectedProfile.DataSource.ToLower());
			if (comboBoxItem == null)
			{
				cboServerNames.SelectedItem = null;
				cboServerNames.Text = selectedProfile.DataSource;
				return;
			}

			cboServerNames.SelectedItem = comboBoxItem;
		}

		/// <summary>
		/// Same lookup for the catalog, but each fallback prefers the dialog's default-database
		/// pseudo entry. The combo text is written only when no such entry exists.
		/// </summary>
		private void SafeSelectDatabaseName(SqlConnectionDialogProfile selectedProfile)
		{
			if (selectedProfile == null)
			{
				cboDatabaseNames.SelectedItem = DatabaseNames.FirstOrDefault(x => x.IsDefaultDatabaseText);
				if (cboDatabaseNames.SelectedItem == null) cboDatabaseNames.Text = "";
				return;
			}

			if (string.IsNullOrEmpty(selectedProfile.InitialCatalog))
			{
				cboDatabaseNames.SelectedItem = DatabaseNames.FirstOrDefault(x => x.IsDefaultDatabaseText);
				if (cboDatabaseNames.SelectedItem == null) cboDatabaseNames.Text = "";
				return;
			}

			var comboBoxItem = selectedProfile.DatabaseNames.
				FirstOrDefault(x => x.Name.ToLower() == selectedProfile.InitialCatalog.ToLower());
			if (comboBoxItem == null)
			{
				cboDatabaseNames.SelectedItem = DatabaseNames.FirstOrDefault(x => x.IsDefaultDatabaseText);
				if (cboDatabaseNames.SelectedItem == null) cboDatabaseNames.Text = selectedProfile.InitialCatalog;
				return;
			}

			cboDatabaseNames.SelectedItem = comboBoxItem;
		}

		#endregion
		#region SqlConnectionDialog Click Customize Members

		private async Task ClickActions(Component sender)
		{
			try
			{
				//Cancel Task //////////////////////////////////////////////////////////////////////
				if (sender.Equals(btnCancel) || sender.Equals(btnConnectionTest) || sender.Equals(btnConnect))
				{
					// While an operation runs, these three buttons only request cancellation and
					// return, and a second click after the cancel does nothing else. Other buttons
					// continue below even then.
					if (_cancellationTokenSource != null)
					{
						if (!_cancellationTokenSource.IsCancellationRequested)
							_cancellationTokenSource.Cancel();

						return;
					}
				}
				//Cancel Task //////////////////////////////////////////////////////////////////////

				Buttons button = Buttons.None;
				if (sender.Equals(btnHelp)) button = Buttons.Help;
				else if (sender.Equals(btnCancel)) button = Buttons.Cancel;
				else if (sender.Equals(btnConnectionTest)) button = Buttons.ConnectionTest;
				else if (sender.Equals(btnConnect)) button = Buttons.Connect;
				else if (sender.Equals(btnRestoreDefault)) button = Buttons.Restore;

				else if (sender.Equals(btnConfirm)) button = Buttons.Confirm;
				
				else if (sender.Equals(tsbAddProfile)) button = Buttons.Add;
				else if (sender.Equals(tsbSaveProfile)) button = Buttons.Save;
				else if (sender.Equals(tsbRemoveProfile)) button = Buttons.Remove;

				else if (sender.Equals(tsbCancelSaveProfile)) button = Buttons.CancelSave;

				// A true result from OnButtonClick means the click was handled outside, so the
				// built-in action is skipped.
				if (OnButtonClick(button, ConnectionString)) return;

				switch (button)
				{
					case Buttons.Add:
						AddProfile();
						break;

					case Buttons.Save:
						SaveProfile();
						break;

					case Buttons.Remove:
						RemoveProfile();
						break;

					case Buttons.Confirm:
						await ChangePassword();
						break;

					case Buttons.ConnectionTest:
						await SqlConnect(true);
						break;

					case Buttons.Connect:
						await SqlConnect(false);
						break;

					case Buttons.Restore:
						RestoreDefault();
						break;

					case Buttons.CancelSave:
						CancelSaveProfile();
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				// Any exception from the actions is reported in a message box, so it never escapes
				// the async void handler.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			}
		}

		#endregion
		#region SqlConnectionDialog Private Methods

		/// <summary>
		/// Swallows cancellation. The finally block always re-enables the search UI, clears the
		/// selection and opens the drop-down after a 100 ms delay.
		/// </summary>
		private async Task SearchServerNames()
		{
			try
			{	
				_cancellationTokenSource = new CancellationTokenSource();

				UISearchServer(false);
				await Task.Run(() =>
				{
					RefreshServerNames(false, _cancellationTokenSource.Token);
				});

				// Runs only when the search was not cancelled. The server list changed, so
				// database entries that are not user elements are dropped.
				ClearDatabaseNames(false);				
			}
			catch (TaskCanceledException) { }
			catch (OperationCanceledException) { }
			finally
			{
				if (_cancellationTokenSource != null)
				{
					_cancellationTokenSource.Dispose();
					_cancellationTokenSource = null;
				}

				UISearchServer(true);

				cboServerNames.Focus();
				cboServerNames.SelectedItem = null;

				await Task.Delay(100);
				cboServerNames.DroppedDown = true;
			}
		}

		/// <summary>
		/// Lists the databases of the chosen server. Expired or must-change passwords switch to the
		/// change-password tab instead of opening the drop-down, and the other errors are shown as
		/// warnings or errors.
		/// </summary>
		private async Task SearchDatabaseNames()
		{
			bool passwordExpired = false;

			try
			{
				_cancellationTokenSource = new CancellationTokenSource();

				UISearchDatabase(false);

				var connectionStringBuilder = new SqlConnectionStringBuilder(ConnectionString);
				// The listing always connects to master, whatever catalog is currently chosen,
				// including when the search pseudo entry is selected.
				connectionStringBuilder.InitialCatalog = "master";
				string connectionString = connectionStringBuilder.ToString();

				// Read on the UI thread and passed into the worker as a local value.
				bool includeSystemDatabases = IncludeSystemDatabases;
				await Task.Run(() =>
				{
					var connection = Connect<SqlConnection>(
						connectionString, this, _cancellationTokenSource.Token);
					RefreshDatabaseNames(connection, includeSystemDatabases);
				});
			}
			catch (TaskCanceledException) { }
			catch (OperationCanceledException) { }
			catch (PasswordAccountExpiredException) { passwordExpired = true; }
			catch (PasswordAccountMustChangedException) { passwordExpired = true; }
			catch (ServerNameEmptyException ex) { MessageService.ShowWarning(this, ex.Message); }
			catch (LoginEmptyException ex) { MessageService.ShowWarning(this, ex.Message); }
			catch (SqlException ex) { MessageService.ShowError(this, ex.Message); }
			catch (Exception ex) { MessageService.ShowError(this, ex.Message); }
			finally
			{
				if (_cancellationTokenSource != null)
				{
					_cancellationTokenSource.Dispose();
					_cancellationTokenSource = null;
				}

				UISearchDatabase(true);

				cboDatabaseNames.Focus();
				cboDatabaseNames.SelectedItem = null;

				//Force Change Password
				if (passwordExpired)
				{
					ShowTabPageChangePassword(passwordExpired);
				}
				else
				{
					await Task.Delay(100);
					cboDatabaseNames.DroppedDown = true;
				}
			}
		}

		/// <summary>
		/// With test true, or when ButtonClick has no subscribers, the opened connection is
		/// disposed at once. Otherwise OnConnected receives it and returns whether it was handled.
		/// </summary>
		private async Task SqlConnect(bool test)
		{
			bool passwordExpired = false;
			bool handled = false;

			try
			{
				try
				{
					_cancellationTokenSource = new CancellationTokenSource();

					UISqlConnect(false);

					string connectionString = ConnectionString;
					SqlConnection connection = await Task.Run(() =>
					{
						return Connect<SqlConnection>(connectionString, this, _cancellationTokenSource.Token);
					});

					picAnimateConnection.Visible = false;
					// Disposed here as soon as the connection is open. The finally block sees null
					// and skips a second dispose.
					_cancellationTokenSource.Dispose();
					_cancellationTokenSource = null;

					if (test || ButtonClick == null)
					{
						connection.Dispose();
						connection = null;
						return;
					}

					handled = OnConnected(connectionString, connection);               					
				}
				catch (TaskCanceledException) { }
				catch (OperationCanceledException) { }
				catch (PasswordAccountExpiredException) { passwordExpired = true; }
				catch (PasswordAccountMustChangedException) { passwordExpired = true; }
				catch (ServerNameEmptyException ex) { MessageService.ShowWarning(this, ex.Message); }
				catch (LoginEmptyException ex) { MessageService.ShowWarning(this, ex.Message); }				
				catch (SqlException ex) { MessageService.ShowError(this, ex.Message); }
				catch (Exception ex) { MessageService.ShowError(this, ex.Message); }
			}
			finally
			{
				picAnimateConnection.Visible = false;

				if (_cancellationTokenSource != null)
				{
					_cancellationTokenSource.Dispose();
					_cancellationTokenSource = null;
				}

				// When OnConnected handled the connection, the connect UI is left as it is and is
				// not re-enabled.
				if (!handled)
				{
					UISqlConnect(true);

					//Force Change Password
					if (passwordExpired)
						ShowTabPageChangePassword(passwordExpired);
				}
			}
		}

		#endregion
	}
}
