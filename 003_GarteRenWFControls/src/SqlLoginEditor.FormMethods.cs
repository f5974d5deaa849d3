using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.WF.Controls.Dialogs;
using GarteRen.WF.Controls.Reflection;
using GarteRen.WF.Controls.SMO;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Windows.Forms;
using SMO = GarteRen.WF.Controls.SMO;

namespace GarteRen.WF.Controls
{
	/// <summary>
	/// This control edits a SQL server login.
	/// </summary>
	public sealed partial class SqlLoginEditor : UserControlBase, ISqlLoginEditor, ISqlLoginEditorLanguage, ISqlLoginEditorLanguageMessages, ISqlScriptEditorLanguage, ISqlLoginEditorVisible, ISqlLoginEditorConnection
	{
		#region Base Class Methods
		/// <summary>
		/// Disposes all resources.
		/// </summary>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Calls the inherited class' OnHandleDestroyed method.
			base.OnHandleDestroyed(e);

			// Attempts to dispose of all the resources.
			try
			{
				// Disposes of the login.
				if (_login != null)
				{
					_login.Dispose();
					_login = null;
				}
                // Disposes of the login database.
                if (_database != null)
                {
                    _database.Dispose();
                    _database = null;
                }

                // Disposes of the login server.
                if (_server != null)
                {
                    _server.Dispose();
                    _server = null;
                }

                // Disposes of the connection.
                if (_isInternalConnection && _connection != null)
				{
					_connection.Dispose();
					_connection = null;
				}
			}

			// Catches any and all errors.
			catch
			{
			} // End Try-Catch
		} // End Method: OnHandleDestroyed

		/// <summary>
		/// If the current image is not set to the default image,
		/// then it will return <b>True</b> which indicates that
		/// the Image property should be serialized.
		/// </summary>
		private bool ShouldSerializeTitleImage()
		{
			return TitleImage != DEFAULT_TITLE_IMAGE;
		} // End Method: ShouldSerializeTitleImage

		/// <summary>
		/// Resets the Image property to the default value.
		/// </summary>
		private void ResetTitleImage()
		{
			TitleImage = DEFAULT_TITLE_IMAGE;
		} // End Method: ResetTitleImage

		/// <summary>
		/// If the current image is not set to the default image,
		/// then it will return <b>True</b> which indicates that
		/// the Image property should be serialized.
		/// </summary>
		private bool ShouldSerializeScriptImage()
		{
			return ScriptImage != DEFAULT_SCRIPT_IMAGE;
		} // End Method: ShouldSerializeScriptImage

		/// <summary>
		/// Resets the Image property to the default value.
		/// </summary>
		private void ResetScriptImage()
		{
			ScriptImage = DEFAULT_SCRIPT_IMAGE;
		} // End Method: ResetScriptImage

		/// <summary>
		/// If the current image is not set to the default image,
		/// then it will return <b>True</b> which indicates that
		/// the Image property should be serialized.
		/// </summary>
		private bool ShouldSerializeScriptReturnModeImage()
		{
			return ScriptReturnModeImage != DEFAULT_SCRIPT_RETURN_MODE_IMAGE;
		} // End Method: ShouldSerializeScriptReturnModeImage

		/// <summary>
		/// Resets the Image property to the default value.
		/// </summary>
		private void ResetScriptReturnModeImage()
		{
			ScriptReturnModeImage = DEFAULT_SCRIPT_RETURN_MODE_IMAGE;
		} // End Method: ResetScriptReturnModeImage

		/// <summary>
		/// If the current image is not set to the default image,
		/// then it will return <b>True</b> which indicates that
		/// the Image property should be serialized.
		/// </summary>
		private bool ShouldSerializeHelpImage()
		{
			return HelpImage != DEFAULT_HELP_32X32_IMAGE;
		} // End Method: ShouldSerializeHelpImage

		/// <summary>
		/// Resets the Image property to the default value.
		/// </summary>
		private void ResetHelpImage()
		{
			HelpImage = DEFAULT_HELP_IMAGE;
		} // End Method: ResetHelpImage

		/// <summary>
		/// If the current image is not set to the default image,
		/// then it will return <b>True</b> which indicates that
		/// the Image property should be serialized.
		/// </summary>
		private bool ShouldSerializeSearchLoginImage()
		{
			return SearchLoginImage != DEFAULT_SEARCH_LOGIN_IMAGE;
		} // End Method: ShouldSerializeSearchLoginImage

		/// <summary>
		/// Resets the Image property to the default value.
		/// </summary>
		private void ResetSearchLoginImage()
		{
			SearchLoginImage = DEFAULT_SEARCH_LOGIN_IMAGE;
		} // End Method: ResetSearchLoginImage
		#endregion // End Base Class Methods

		#region Private Form Methods
		/// <summary>
		/// This method handles the load event for the 
		/// <see cref="SqlLoginEditor"/> class.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void SqlLoginEditor_Load(object sender, EventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				TreeViewEx.SetDoubleBuffered(this.tvSettings, true);
                TreeViewEx.ChangeExplorerStyle(this.tvSettings, true);
            }

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: SqlLoginEditor_Load

		/// <summary>
		/// This method handles the FontChanged event for the 
		/// <see cref="SqlLoginEditor"/> class.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void SqlLoginEditor_FontChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				this.lblTitle.Font = new Font(Font.FontFamily, Font.Size + 5f, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);
				this.tsHeader.Font = new Font(Font.FontFamily, Font.Size, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);
				this.sse.Font = (Font)Font.Clone();
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: SqlLoginEditor_FontChanged

		/// <summary>
		/// This method handles the PositionChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's
		/// <see cref="userBindingSource"/>.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void userBindingSource_PositionChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				User current = this.userBindingSource.Current as User;
				if (current != null && current.Roles.Count == 0)
				{
					if (!current.Id.HasValue)
					{
						current.Roles.Clear();
						DatabaseRole.TryGetDatabaseRoles(current.Database, current.Roles, ScriptLevels.Standard);
					} // End If
					else
					{
						current.LoadRoles(false, true);
					} // End Else

					var publicRole = current.Roles.SingleOrDefault(item => item.Name.ToLower() == "public");
					if (publicRole != null)
					{
						publicRole.IsUserMember = true;
					} // End If

					if (!IsNewLogin)
					{
						current.CreateCopy();
					} // End If
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: userBindingSource_PositionChanged

		/// <summary>
		/// This method handles the AfterSelect event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="tvSettings"/>
		/// control.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void tvSettings_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				Panel panel = e.Node.Tag as Panel;
				if (panel != null)
				{
					ShowPanel(panel);
					lblTitle.Text = e.Node.Text;
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: tvSettings_AfterSelect

		/// <summary>
		/// This method handles the Validated event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="txtLoginName"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void txtLoginName_Validated(object sender, EventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				if (_login.Name != this.txtLoginName.Text)
				{
					_login.Name = this.txtLoginName.Text;
					FillUsersMapped();
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: txtLoginName_Validated

		/// <summary>
		/// This method handles the Click event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="tsHeader"/>
		/// control.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void tsHeader_Click(object sender, EventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				if (IsFrontedPanel(this.pnlUserMapping) && this.dgvUsersMapped.IsCurrentCellInEditMode)
				{
					this.dgvUsersMapped.EndEdit(DataGridViewDataErrorContexts.Commit);
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: tsHeader_Click

		/// <summary>
		/// This method handles the Click event for a
		/// <see cref="SqlLoginEditor"/> class's <see cref="Button"/>
		/// or <see cref="ToolStripButton"/> controls.
		/// </summary>
		/// <param name="sender">
		/// The <see cref="Object"/> that fired the event.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private async void Btn_Click(object sender, EventArgs e)
		{
			// Attempts to perform the following task(s).
			try
			{
				// Creates a Buttons variable.
				Buttons button = Buttons.None;

				// Checks to see if the current sender control is the Script ToolStripButton
				if (sender.Equals(this.tsbScript))
				{
					button = Buttons.Script;
				} // End If

				// Checks to see if the current sender control is the Help ToolStripButton
				else if (sender.Equals(this.tsbHelp))
				{
					button = Buttons.Help;
				} // End If

				// Checks to see if the current sender control is the SearchLogin Button
				else if (sender.Equals(this.btnSearchLogin))
				{
					button = Buttons.SearchLogin;
				} // End If

				// Checks to see if the current sender control is the OK Button
				else if (sender.Equals(this.btnOK))
				{
					button = Buttons.OK;
				} // End Else If

				// Checks to see if the current sender control is the Cancel Button
				else if (sender.Equals(this.btnCancel))
				{
					button = Buttons.Cancel;
				} // End Else If

				// Checks to see if the OnButtonClick event should be canceled.
                if (OnButtonClick(button))
                {
					return; // Finish the Click event.
                } // End If

				// Switches through the pressed button
				switch (button)
				{
					case Buttons.OK:
						await OnOK();
						break;

					case Buttons.Cancel:
						break;

					case Buttons.Script:
						OnScript();
						break;

					case Buttons.SearchLogin:
						OnSearchLogin();
						break;
				} // End Switch
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: Btn_Click

		/// <summary>
		/// This method handles the GetQueryClick event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="sse"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="SqlScriptEditorQueryTypeEventArgs"/> holding the event information.
		/// </param>
		private async Task<bool> sse_GetQueryClick(object sender, SqlScriptEditorQueryTypeEventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				string[] scripts = null;
                switch (e.QueryType)
                {
                    case QueryTypes.Create:
						scripts = GetScripts(false, e.Exists);
                        e.Query = string.Join("\n", scripts);
                        break;

                    case QueryTypes.Alter:
						scripts = GetScripts(true, e.Exists);
						e.Query = string.Join("\n", scripts);
						break;
                } // End Switch
            }

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex);
			} // End Try-Catch

			// Returns the task result.
			return await Task.FromResult(true);
		} // End Method: sse_GetQueryClick

		/// <summary>
		/// This method handles the CheckedChanged event for a 
		/// <see cref="RadioButton"/> or <see cref="CheckBox"/> control
		/// which is part of the <see cref="SqlLoginEditor"/> class's 
		/// <see cref="pnlGeneral"/> controls container.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="Object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void General_CheckedChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				RadioButton rdo = sender as RadioButton;
				if (rdo != null)
				{
					if (rdo.Checked)
					{
						EnabledGeneral();
						EnabledUserMapping();
					} // End If
				} // End If

				// Checks to see if the sender is a CheckBox
				else if (sender is CheckBox)
				{
					EnabledGeneral();
					EnabledUserMapping();
				} // End Else If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: General_CheckedChanged

		/// <summary>
		/// This method handles the CheckedChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="chkEnforcePasswordPolicy"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="Object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void chkEnforcePasswordPolicy_CheckedChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				if (!chkEnforcePasswordPolicy.Checked)
				{
					chkEnforcePasswordExpiration.Checked = false;
					chkUserMustChangePassword.Checked = false;
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: chkEnforcePasswordPolicy_CheckedChanged

		/// <summary>
		/// This method handles the CheckedChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="chkEnforcePasswordExpiration"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="Object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void chkEnforcePasswordExpiration_CheckedChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				if (chkEnforcePasswordExpiration.Checked)
				{
					chkEnforcePasswordPolicy.Checked = true;
				} // End If
				else
				{
					chkUserMustChangePassword.Checked = false;
				} // End Else
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: chkEnforcePasswordExpiration_CheckedChanged

		/// <summary>
		/// This method handles the CheckedChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's 
		/// <see cref="chkUserMustChangePassword"/> control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="Object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void chkUserMustChangePassword_CheckedChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				if (chkUserMustChangePassword.Checked)
				{
					chkEnforcePasswordPolicy.Checked = true;
					chkEnforcePasswordExpiration.Checked = true;
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: chkUserMustChangePassword_CheckedChanged

		/// <summary>
		/// This method handles the Format event for the 
		/// <see cref="SqlLoginEditor"/> class's 
		/// <see cref="cboCredentials"/> control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="ListControlConvertEventArgs"/> containing the event data.
		/// </param>
		private void Credentials_Format(object sender, ListControlConvertEventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				Credential credential = e.ListItem as Credential;
				if (credential != null && !string.IsNullOrEmpty(credential.Name) && !string.IsNullOrEmpty(credential.ProviderName))
				{
					e.Value = string.Format("{0} ({1})", credential.Name, credential.ProviderName);
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: Credentials_Format

		/// <summary>
		/// This method handles the CellValueChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvServerRoles"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="DataGridViewCellEventArgs"/> containing the event data.
		/// </param>
		private void dgvServerRoles_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				if (e.RowIndex > -1 && e.ColumnIndex > -1)
				{
					ServerRole serverRole = (ServerRole)this.dgvServerRoles.Rows[e.RowIndex].DataBoundItem;
					string propertyName = PropertyInfoEx.GetPropertyName(() => serverRole.IsLoginMember);
					if (this.dgvServerRoles.Columns[e.ColumnIndex].DataPropertyName == propertyName)
					{
						// Checks for a 'public' role.
						if (serverRole.Name.ToLower() == "public" && !(bool)this.dgvServerRoles[e.ColumnIndex, e.RowIndex].Value)
						{
							this.dgvServerRoles[e.ColumnIndex, e.RowIndex].Value = true;
							this.dgvServerRoles.EndEdit();
							return;
						} // End If
					} // End If
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvServerRoles_CellValueChanged

		/// <summary>
		/// This method handles the CurrentCellDirtyStateChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvServerRoles"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void dgvServerRoles_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				// Checks to see if the cell is dirty.
				if (this.dgvServerRoles.IsCurrentCellDirty)
				{
					// Commits the cell
					this.dgvServerRoles.CommitEdit(DataGridViewDataErrorContexts.Commit);
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvServerRoles_CurrentCellDirtyStateChanged

		/// <summary>
		/// This method handles the SelectionChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvUsersMapped"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void dgvUsersMapped_SelectionChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				ShowHideDatabaseRoles(this.dgvUsersMapped.CurrentRow);
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvUsersMapped_SelectionChanged

		/// <summary>
		/// This method handles the CellValueChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvUsersMapped"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="DataGridViewCellEventArgs"/> containing the event data.
		/// </param>
		private void dgvUsersMapped_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				if (e.RowIndex > -1 && e.ColumnIndex > -1)
				{
					DataGridViewRow row = dgvUsersMapped.Rows[e.RowIndex];
					User user = (User)row.DataBoundItem;
					string propertyName = PropertyInfoEx.GetPropertyName(() => user.IsUserMapped);
					if (this.dgvUsersMapped.Columns[e.ColumnIndex].DataPropertyName == propertyName)
					{
						// Checks to see if the user is mapped.
						if (user.IsUserMapped.GetValueOrDefault(false))
						{
							// Populates the user name.
							if (string.IsNullOrEmpty(user.Name))
							{
								user.Name = _login.Name;
							} // End If

							// Populates the default schema.
							if (string.IsNullOrEmpty(user.DefaultSchema))
							{
								// Checks for a SQL Server authentication user or 
								// a Windows authentication user within a domain.
								if (rdoSqlAuthentication.Checked || (rdoWindowsAuthentication.Checked && _login.LoginType == LoginTypes.WindowsUser))
								{
									user.DefaultSchema = "dbo";
								} // End If
							} // End If
						} // End If

						ShowHideDatabaseRoles(row);
						this.dgvUsersMapped.EndEdit();
					} // End If
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvUsersMapped_CellValueChanged

		/// <summary>
		/// This method handles the CurrentCellDirtyStateChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvUsersMapped"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void dgvUsersMapped_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				// Checks to see if the cell is dirty.
				if (this.dgvUsersMapped.IsCurrentCellDirty)
				{
					// Gets the current cell.
					DataGridViewCell cell = this.dgvUsersMapped.CurrentCell;
					if (cell != null && cell.RowIndex > -1 && cell.ColumnIndex > -1)
					{
						DataGridViewRow row = this.dgvUsersMapped.Rows[cell.RowIndex];
						User user = (User)row.DataBoundItem;
						string propertyName = PropertyInfoEx.GetPropertyName(() => user.IsUserMapped);
						if (this.dgvUsersMapped.Columns[cell.ColumnIndex].DataPropertyName == propertyName)
						{
							// Commits the cell
							this.dgvUsersMapped.CommitEdit(DataGridViewDataErrorContexts.Commit);
						} // End If

					} // End If
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvUsersMapped_CurrentCellDirtyStateChanged

		/// <summary>
		/// This method handles the CellValueChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvDatabaseRoles"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="DataGridViewCellEventArgs"/> containing the event data.
		/// </param>
		private void dgvDatabaseRoles_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				if (e.RowIndex > -1 && e.ColumnIndex > -1)
				{
					DatabaseRole databaseRole = (DatabaseRole)this.dgvDatabaseRoles.Rows[e.RowIndex].DataBoundItem;
					string propertyName = PropertyInfoEx.GetPropertyName(() => databaseRole.IsUserMember);
					if (this.dgvDatabaseRoles.Columns[e.ColumnIndex].DataPropertyName == propertyName)
					{
						// Checks for a 'public' role.
						if (databaseRole.Name.ToLower() == "public" && !(bool)this.dgvDatabaseRoles[e.ColumnIndex, e.RowIndex].Value)
						{
							this.dgvDatabaseRoles[e.ColumnIndex, e.RowIndex].Value = true;
							this.dgvDatabaseRoles.EndEdit();
							return;
						} // End If
					} // End If
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvDatabaseRoles_CellValueChanged

		/// <summary>
		/// This method handles the CurrentCellDirtyStateChanged event for the 
		/// <see cref="SqlLoginEditor"/> class's <see cref="dgvDatabaseRoles"/> 
		/// control.
		/// </summary>
		/// <param name="sender">
		/// An <see cref="object"/> containing the event sender details.
		/// </param>
		/// <param name="e">
		/// An <see cref="EventArgs"/> containing the event data.
		/// </param>
		private void dgvDatabaseRoles_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Attempts to perform the following tasks.
			try
			{
				// Checks to see if the cell is dirty.
				if (dgvDatabaseRoles.IsCurrentCellDirty)
				{
					// Commits the cell
					this.dgvDatabaseRoles.CommitEdit(DataGridViewDataErrorContexts.Commit);
				} // End If
			}

			// Catches any error that occurs.
			catch (Exception ex)
			{
				// Displays the error to the user.
				MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
			} // End Try-Catch
		} // End Method: dgvDatabaseRoles_CurrentCellDirtyStateChanged
		#endregion // End Private Form Methods

		#region ISqlLoginEditor Methods
		/// <summary>
		/// This method sets the <see cref="ISqlLoginEditorLanguage"/>
		/// language template.
		/// </summary>
		/// <param name="ilanguage">
		/// An instance of the <see cref="ISqlLoginEditorLanguage"/> language
		/// template.
		/// </param>
		public void SetLanguage(ISqlLoginEditorLanguage ilanguage)
		{
			// Checks to see if the ilanguage variable is null
			if (ilanguage == null)
			{
				// Throws an exception.
				throw new ArgumentNullException("ilanguage");
			} // End If

			// Sets the language.
			_lang = Languages.Interface;

			// Get the properties from the ILanguage template.
			PropertyInfo[] ilanProps = ilanguage.GetType().GetInterfaceMap(typeof(ISqlLoginEditorLanguage)).InterfaceType.GetProperties();

			ReloadLanguage(_lang, ilanguage, ilanProps);
			ilanProps = null;
		} // End Method: SetLanguage
		#endregion // End ISqlLoginEditor Methods

		#region ISqlLoginEditorLanguage
		/// <summary>
		/// Gets the <see cref="SqlLoginEditor"/> Type.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IControlID_Type_SUMMARY")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ControlTypes Type
		{
			get { return ControlTypes.SqlLoginEditor; }
		} // End Property: Type

		/// <summary>
		/// Resets the <see cref="SqlLoginEditor"/> control's Schemes to one
		/// of the enumerated <see cref="Schemes"/> values.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_IScheme_Scheme_SUMMARY")]
		[Category("SqlLoginEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(Schemes.Silver)]
		public override Schemes Scheme
		{
			get { return base.Scheme; }
			set { base.Scheme = value; }
		} // End Property: Scheme

		/// <summary>
		/// Gets or sets the <see cref="Languages"/> to be used.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ILanguage_Lang_SUMMARY")]
		[Category("SqlLoginEditor - Language")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue(Languages.PL)]
		public override Languages Lang
		{
			get { return base.Lang; }
			set { base.Lang = value; }
		} // End Property: Lang
		#endregion // End ISqlLoginEditorLanguage

		#region ISqlScriptEditorLanguage Members
		/// <summary>
		/// Gets the text associated with the ToolTip for the 
		/// Connect button.
		/// </summary>
		[Description("Tekst podpowiedzi przycisku Połącz.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Połącz")]
		string ISqlScriptEditorLanguage.ToolStripButtonConnectToolTipText
		{
			get { return sse.ToolStripButtonConnectToolTipText; }
		} // End Property: ToolStripButtonConnectToolTipText

		/// <summary>
		/// Gets the text associated with the ToolTip for the 
		/// Disconnect button.
		/// </summary>
		[Description("Tekst podpowiedzi przycisku Rozłącz.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Rozłącz")]
		string ISqlScriptEditorLanguage.ToolStripButtonDisconnectToolTipText
		{
			get { return sse.ToolStripButtonDisconnectToolTipText; }
		} // End Property: ToolStripButtonDisconnectToolTipText

		/// <summary>
		/// Gets the text associated with the ToolTip for the 
		/// Open File button.
		/// </summary>
		[Description("Tekst podpowiedzi przycisku Otwórz plik.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Otwórz plik...")]
		string ISqlScriptEditorLanguage.ToolStripButtonOpenFileToolTipText
		{
			get { return sse.ToolStripButtonOpenFileToolTipText; }
		} // End Property: ToolStripButtonOpenFileToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// Save button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonSaveToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zapisz")]
		public string ToolStripButtonSaveToolTipText
		{
			get { return sse.ToolStripButtonSaveToolTipText; }
			set
			{
				if (sse.ToolStripButtonSaveToolTipText != value)
				{
					sse.ToolStripButtonSaveToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonSaveToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// SaveAs button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonSaveAsToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zapisz jako...")]
		public string ToolStripButtonSaveAsToolTipText
		{
			get { return sse.ToolStripButtonSaveAsToolTipText; }
			set
			{
				if (sse.ToolStripButtonSaveAsToolTipText != value)
				{
					sse.ToolStripButtonSaveAsToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonSaveAsToolTipText

		/// <summary>
		/// Gets the text associated with the Text for the 
		/// Execute button.
		/// </summary>
		[Description("Tekst przycisku Wykonaj.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Wykonaj")]
		string ISqlScriptEditorLanguage.ToolStripButtonExecuteText
		{
			get { return sse.ToolStripButtonExecuteText; }
		} // End Property: ToolStripButtonExecuteText

		/// <summary>
		/// Gets the text associated with the ToolTip for the 
		/// Cancel Query button.
		/// </summary>
		[Description("Tekst podpowiedzi przycisku Anuluj zapytanie.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Anuluj zapytanie")]
		string ISqlScriptEditorLanguage.ToolStripButtonCancelQueryToolTipText
		{
			get { return sse.ToolStripButtonCancelQueryToolTipText; }
		} // End Property: ToolStripButtonCancelQueryToolTipText

		/// <summary>
		/// Gets the text associated with the ToolTip for the 
		/// Parse button.
		/// </summary>
		[Description("Tekst podpowiedzi przycisku Analizuj.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Analizuj")]
		string ISqlScriptEditorLanguage.ToolStripButtonParseToolTipText
		{
			get { return sse.ToolStripButtonParseToolTipText; }
		} // End Property: ToolStripButtonParseToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// Comment button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonCommentToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zakomentuj wybrane linie")]
		public string ToolStripButtonCommentToolTipText
		{
			get { return sse.ToolStripButtonCommentToolTipText; }
			set
			{
				if (sse.ToolStripButtonCommentToolTipText != value)
				{
					sse.ToolStripButtonCommentToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonCommentToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// Uncomment button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonUncommentToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Odkomentuj wybrane linie")]
		public string ToolStripButtonUncommentToolTipText
		{
			get { return sse.ToolStripButtonUncommentToolTipText; }
			set
			{
				if (sse.ToolStripButtonUncommentToolTipText != value)
				{
					sse.ToolStripButtonUncommentToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonUncommentToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// Decrease Indention button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonDecreaseIndentToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zmniejsz wcięcie")]
		public string ToolStripButtonDecreaseIndentToolTipText
		{
			get { return sse.ToolStripButtonDecreaseIndentToolTipText; }
			set
			{
				if (sse.ToolStripButtonDecreaseIndentToolTipText != value)
				{
					sse.ToolStripButtonDecreaseIndentToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonDecreaseIndentToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// Increase Indent button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonIncreaseIndentToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zwiększ wcięcie")]
		public string ToolStripButtonIncreaseIndentToolTipText
		{
			get { return sse.ToolStripButtonIncreaseIndentToolTipText; }
			set
			{
				if (sse.ToolStripButtonIncreaseIndentToolTipText != value)
				{
					sse.ToolStripButtonIncreaseIndentToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonIncreaseIndentToolTipText

		/// <summary>
		/// Gets or sets the text associated with the ToolTip for the 
		/// Colorize Syntax button.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_ToolStripButtonColorizeSyntaxToolTipText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Koloruj składnię")]
		public string ToolStripButtonColorizeSyntaxToolTipText
		{
			get { return sse.ToolStripButtonColorizeSyntaxToolTipText; }
			set
			{
				if (sse.ToolStripButtonColorizeSyntaxToolTipText != value)
				{
					sse.ToolStripButtonColorizeSyntaxToolTipText = value;
				} // End If
			} // End Set
		} // End Property: ToolStripButtonColorizeSyntaxToolTipText

		/// <summary>
		/// Gets the text associated with the Text for the 
		/// ToolStripLabel Query Type.
		/// </summary>
		[Description("Tekst etykiety Typ zapytania.")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[DefaultValue("Typ zapytania:")]
		string ISqlScriptEditorLanguage.ToolStripLabelQueryTypeText
		{
			get { return sse.ToolStripLabelQueryTypeText; }
		} // End Property: ToolStripLabelQueryTypeText

		/// <summary>
		/// Gets or sets the unit of measure associated with the number of
		/// characters value displayed on the StatusStrip.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_StatusLabelShortCharsText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Zn")]
		public string StatusLabelShortCharsText
		{
			get { return sse.StatusLabelShortCharsText; }
			set
			{
				if (sse.StatusLabelShortCharsText != value)
				{
					sse.StatusLabelShortCharsText = value;
				} // End If
			} // End Set
		} // End Property: StatusLabelShortCharsText

		/// <summary>
		/// Gets or sets the unit of measure associated with the number of
		/// lines value displayed on the StatusStrip.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_StatusLabelShortLineText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Ln")]
		public string StatusLabelShortLineText
		{
			get { return sse.StatusLabelShortLineText; }
			set
			{
				if (sse.StatusLabelShortLineText != value)
				{
					sse.StatusLabelShortLineText = value;
				} // End If
			} // End Set
		} // End Property: StatusLabelShortLineText

		/// <summary>
		/// Gets or sets the unit of measure associated with the cursor
		/// position value displayed on the StatusStrip.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_StatusLabelShortPositionText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Poz")]
		public string StatusLabelShortPositionText
		{
			get { return sse.StatusLabelShortPositionText; }
			set
			{
				if (sse.StatusLabelShortPositionText != value)
				{
					sse.StatusLabelShortPositionText = value;
				} // End If
			} // End Set
		} // End Property: StatusLabelShortPositionText

		/// <summary>
		/// Gets or sets the unit of measure associated with the cursor
		/// column value displayed on the StatusStrip.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlScriptEditorLanguage_StatusLabelShortColumnText_SUMMARY")]
		[Category("SqlLoginEditor - Language - SqlScriptEditor")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[DefaultValue("Kol")]
		public string StatusLabelShortColumnText
		{
			get { return sse.StatusLabelShortColumnText; }
			set
			{
				if (sse.StatusLabelShortColumnText != value)
				{
					sse.StatusLabelShortColumnText = value;
				} // End If
			} // End Set
		} // End Property: StatusLabelShortColumnText
		#endregion // End ISqlScriptEditorLanguage Members
	} // End Class
} // End Namespace
