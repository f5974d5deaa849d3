/*
 * Holds a control's border settings and keeps the host control in step with them. Construction
 * snapshots every argument as a default, links the two line objects back to this border, and hooks
 * their Changed events. When a control is given, it also hooks the control's ParentChanged,
 * VisibleChanged and Paint events. Every property change, including an edit inside a line, flows
 * through RaiseChanged, which copies the border padding onto the control, invalidates it and
 * re-raises Changed. Drawing happens either in the control's Paint handler through Draw, or in
 * NcDrawBorder, which a host calls from its window procedure to paint the nonclient band and the
 * scroll bar corner; Clean removes all subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarteRen.WF.Controls.ComponentModel;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.Drawing
{
	/// <summary>
	/// <para xml:lang="en">Represents the borders of the control.</para>
	/// <para xml:lang="zh-cn">表示控件的边框。</para>
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(CommonTypeConverter))
	]
	public sealed class Border : CleanerBase
	{
		private readonly bool _designMode = Application.ExecutablePath.EndsWith("devenv.exe");
		/// <summary>
		/// Defaults captured from the constructor arguments rather than constants, so each instance
		/// has its own baseline; the ShouldSerializeX and ResetX methods compare against and
		/// restore these values.
		/// </summary>
		private readonly bool _defaultVisible;
		private readonly Schemes _defaultScheme;
		private readonly Padding _defaultPadding;
		private readonly BorderSides _defaultSides;
		/// <summary>
		/// Not serialized, so a deserialized border has both references null; IsForm is then false,
		/// and RaiseChanged and the Paint handler skip all work on a control.
		/// </summary>
		[NonSerialized]
		private Control _ctrl;
		[NonSerialized]
		private NativeWindow _nativeWindow;
		private bool _visible;
		private Schemes _scheme;
		private Padding _padding;
		private BorderFirstLine _firstLine;
		private BorderSecondLine _secondLine;
		private BorderSides _sides;
		private bool _canUseMiddleLines;

		#region events

		/// <summary>
		/// <para xml:lang="en">Occurs when the border is changed.</para>
		/// <para xml:lang="zh-cn">当边框改变时发生。</para>
		/// </summary>
		internal event EventHandler<EventArgs> Changed;

		#endregion

		#region constructors

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		internal Border()
			: this((Control)null)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow)
			: this(nativeWindow, true)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		internal Border(Control ctrl)
			: this(ctrl, true)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow, bool visible)
			: this(nativeWindow, visible, Schemes.Silver)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		internal Border(Control ctrl, bool visible)
			: this(ctrl, visible, Schemes.Silver)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow, bool visible, Schemes scheme)
			: this(nativeWindow, visible, scheme, new Padding(2))
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		internal Border(Control ctrl, bool visible, Schemes scheme)
			: this(ctrl, visible, scheme, new Padding(2))
		{
		}


		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow, bool visible, Schemes scheme, Padding padding)
			: this(nativeWindow, visible, scheme, padding, new BorderFirstLine())
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		internal Border(Control ctrl, bool visible, Schemes scheme, Padding padding)
			: this(ctrl, visible, scheme, padding, new BorderFirstLine())
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		/// <param name="firstLine">
		/// <para xml:lang="en">The <see cref="BorderFirstLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderFirstLine"/>。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow, bool visible, Schemes scheme, Padding padding, BorderFirstLine firstLine)
			: this(nativeWindow, visible, scheme, padding, firstLine, new BorderSecondLine())
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		/// <param name="firstLine">
		/// <para xml:lang="en">The <see cref="BorderFirstLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderFirstLine"/>。</para>
		/// </param>
		internal Border(Control ctrl, bool visible, Schemes scheme, Padding padding, BorderFirstLine firstLine)
			: this(ctrl, visible, scheme, padding, firstLine, new BorderSecondLine())
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		/// <param name="firstLine">
		/// <para xml:lang="en">The <see cref="BorderFirstLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderFirstLine"/>。</para>
		/// </param>
		/// <param name="secondLine">
		/// <para xml:lang="en">The <see cref="BorderSecondLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderSecondLine"/>。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow, bool visible, Schemes scheme, Padding padding, BorderFirstLine firstLine, BorderSecondLine secondLine)
			: this(nativeWindow, visible, scheme, padding, firstLine, secondLine, BorderSides.Left | BorderSides.Top | BorderSides.Right | BorderSides.Bottom)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		/// <param name="firstLine">
		/// <para xml:lang="en">The <see cref="BorderFirstLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderFirstLine"/>。</para>
		/// </param>
		/// <param name="secondLine">
		/// <para xml:lang="en">The <see cref="BorderSecondLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderSecondLine"/>。</para>
		/// </param>
		internal Border(Control ctrl, bool visible, Schemes scheme, Padding padding, BorderFirstLine firstLine, BorderSecondLine secondLine)
			: this(ctrl, visible, scheme, padding, firstLine, secondLine, BorderSides.Left | BorderSides.Top | BorderSides.Right | BorderSides.Bottom)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="nativeWindow">
		/// <para xml:lang="en">An instance of the <see cref="NativeWindow"/> class.</para>
		/// <para xml:lang="zh-cn"><see cref="NativeWindow"/> 类的某个实例。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		/// <param name="firstLine">
		/// <para xml:lang="en">The <see cref="BorderFirstLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderFirstLine"/>。</para>
		/// </param>
		/// <param name="secondLine">
		/// <para xml:lang="en">The <see cref="BorderSecondLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderSecondLine"/>。</para>
		/// </param>
		/// <param name="sides">
		/// <para xml:lang="en">A combination of the <see cref="BorderSides"/> values.</para>
		/// <para xml:lang="zh-cn"><see cref="BorderSides"/> 值组合的一个子集。</para>
		/// </param>
		internal Border(NativeWindow nativeWindow, bool visible, Schemes scheme, Padding padding, BorderFirstLine firstLine, BorderSecondLine secondLine, BorderSides sides)
			: this((Control)null, visible, scheme, padding, firstLine, secondLine, sides)
		{
			// The chained call ran with a null control, so no control events were hooked on this
			// path; the native window is only stored here, and IsForm and the Scheme setter
			// consult it.
			_nativeWindow = nativeWindow;
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="Border"/> class.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="Border"/> 类的新实例。</para>
		/// </summary>
		/// <param name="ctrl">
		/// <para xml:lang="en">A <see cref="Control"/> object.</para>
		/// <para xml:lang="zh-cn">一个 <see cref="Control"/> 控件。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the border is visible.</para>
		/// <para xml:lang="zh-cn">边框是否是显示的。</para>
		/// </param>
		/// <param name="scheme">
		/// <para xml:lang="en">An enumerated constant that represents the border color scheme.</para>
		/// <para xml:lang="zh-cn">表示边框颜色方案的枚举常数。</para>
		/// </param>
		/// <param name="padding">
		/// <para xml:lang="en">The <see cref="T:System.Windows.Forms.Padding"/> that represents the boder inset region.</para>
		/// <para xml:lang="zh-cn">表示边框的插入区域的 <see cref="T:System.Windows.Forms.Padding"/>。</para>
		/// </param>
		/// <param name="firstLine">
		/// <para xml:lang="en">The <see cref="BorderFirstLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderFirstLine"/>。</para>
		/// </param>
		/// <param name="secondLine">
		/// <para xml:lang="en">The <see cref="BorderSecondLine"/> of the target border.</para>
		/// <para xml:lang="zh-cn">目标边框的 <see cref="BorderSecondLine"/>。</para>
		/// </param>
		/// <param name="sides">
		/// <para xml:lang="en">A combination of the <see cref="BorderSides"/> values.</para>
		/// <para xml:lang="zh-cn"><see cref="BorderSides"/> 值组合的一个子集。</para>
		/// </param>
		internal Border(Control ctrl, bool visible, Schemes scheme, Padding padding, BorderFirstLine firstLine, BorderSecondLine secondLine, BorderSides sides)
		{
			// Both lines are required because the constructor wires their Border back-reference
			// and their Changed events; the shorter overloads always pass fresh instances.
			if (firstLine == null)
			{
				throw new ArgumentNullException("firstLine");
			}

			if (secondLine == null)
			{
				throw new ArgumentNullException("secondLine");
			}

			_defaultVisible = visible;
			_defaultScheme = scheme;
			_defaultPadding = padding;
			_defaultSides = sides;

			_ctrl = ctrl;
			// The current values start equal to the defaults, so IsChanged is false right after
			// construction.
			_visible = visible;
			_scheme = scheme;
			_padding = padding;
			_firstLine = firstLine;
			_secondLine = secondLine;
			_sides = sides;

			// The lines read this back-reference in their Color setters (IsForm and Scheme), so it
			// must be set before any color is assigned through them.
			_firstLine.Border = this;
			_secondLine.Border = this;
			// Runs last so the handlers only ever see fully initialised fields.
			RegisterEvents();
		}

		#endregion

		#region operators

		/// <summary>
		/// <para xml:lang="en">Indicates whether two border values are equal.</para>
		/// <para xml:lang="zh-cn">指示两个边框值是否相等。</para>
		/// </summary>
		/// <param name="b1">
		/// <para xml:lang="en">The first border value to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的第一个边框值。</para>
		/// </param>
		/// <param name="b2">
		/// <para xml:lang="en">The second border value to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的第二个边框值。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if the two values are equal; otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果两个值相等，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public static bool operator ==(Border b1, Border b2)
		{
			// The casts to object force a reference comparison; writing b1 == null on Border here
			// would call this operator again and recurse.
			if ((object)b1 == null)
			{
				if ((object)b2 == null)
				{
					return true;
				}

				return false;
			}
			else
			{
				if ((object)b2 == null)
				{
					return false;
				}

				// Value equality: two distinct instances with the same settings compare equal. The
				// lines are compared with their own == operators, and the control and native
				// window take no part in the comparison.
				return b1.Visible == b2.Visible && b1.Scheme == b2.Scheme && b1.Padding == b2.Padding
					&& b1.FirstLine == b2.FirstLine && b1.SecondLine == b2.SecondLine && b1.Sides == b2.Sides;
			}
		}

		/// <summary>
		/// <para xml:lang="en">Indicates whether two border values are unequal.</para>
		/// <para xml:lang="zh-cn">指示两个边框值是否不相等。</para>
		/// </summary>
		/// <param name="b1">
		/// <para xml:lang="en">The first border value to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的第一个边框值。</para>
		/// </param>
		/// <param name="b2">
		/// <para xml:lang="en">The second border value to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的第二个边框值。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if the two values are unequal; otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果两个值不相等，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public static bool operator !=(Border b1, Border b2)
		{
			return !(b1 == b2);
		}

		#endregion

		#region override methods
		#region Clean

		/// <summary>
		/// <para xml:lang="en">Provides the implementation for the <see cref="Clean"/> method.</para>
		/// <para xml:lang="zh-cn">提供方法 <see cref="Clean"/> 的具体实现。</para>
		/// </summary>
		protected override void Clean()
		{
			// Unsubscribes before the references are dropped; clearing _ctrl first would skip the
			// control unsubscription, because UnRegisterEvents checks _ctrl for null.
			UnRegisterEvents();

			_ctrl = null;
			_nativeWindow = null;
		}

		#endregion
		#endregion

		#region private methods
		#region ShouldSerialize、Reset

		/// <summary>
		/// The WinForms designer finds ShouldSerializeX and ResetX by name, so these private
		/// methods decide which properties are written to designer code and what the Reset command
		/// does; each one compares with the constructor-time default.
		/// </summary>
		private bool ShouldSerializeVisible()
		{
			return _visible != _defaultVisible;
		}

		private void ResetVisible()
		{
			// Goes through the setter, so a real change raises Changed.
			Visible = _defaultVisible;
		}

		private bool ShouldSerializeScheme()
		{
			return _scheme != _defaultScheme;
		}

		private void ResetScheme()
		{
			Scheme = _defaultScheme;
		}

		private bool ShouldSerializePadding()
		{
			return _padding != _defaultPadding;
		}

		private void ResetPadding()
		{
			Padding = _defaultPadding;
		}

		/// <summary>
		/// The lines track their own defaults, so serialization and reset are delegated to them.
		/// </summary>
		private bool ShouldSerializeFirstLine()
		{
			return _firstLine.IsChanged();
		}

		private void ResetFirstLine()
		{
			_firstLine.Reset();
		}

		private bool ShouldSerializeSecondLine()
		{
			return _secondLine.IsChanged();
		}

		private void ResetSecondLine()
		{
			_secondLine.Reset();
		}

		private bool ShouldSerializeSides()
		{
			return _sides != _defaultSides;
		}

		private void ResetSides()
		{
			Sides = _defaultSides;
		}

		#endregion

		#region registered、unregistered

		private void RegisterEvents()
		{
			if (_ctrl != null)
			{
				// These three handlers are the only link from control events to this border:
				// ParentChanged and VisibleChanged re-apply the padding and repaint, and Paint
				// draws the border.
				_ctrl.ParentChanged += _ctrl_ParentChanged;
				_ctrl.VisibleChanged += _ctrl_VisibleChanged;
				_ctrl.Paint += _ctrl_Paint;
			}
			// Line events are hooked even without a control, so the Changed event still fires for
			// native window hosts.
			RegisterBorderChanged();
		}

		private void UnRegisterEvents()
		{
			if (_ctrl != null)
			{
				_ctrl.ParentChanged -= _ctrl_ParentChanged;
				_ctrl.VisibleChanged -= _ctrl_VisibleChanged;
				_ctrl.Paint -= _ctrl_Paint;
			}
			UnRegisterBorderChanged();
		}

		/// <summary>
		/// Kept apart from the control hooks so RefreshScheme can mute line notifications on their
		/// own while it recolors both lines.
		/// </summary>
		private void RegisterBorderChanged()
		{
			_firstLine.Changed += RaiseChanged;
			_secondLine.Changed += RaiseChanged;
		}

		private void UnRegisterBorderChanged()
		{
			_firstLine.Changed -= RaiseChanged;
			_secondLine.Changed -= RaiseChanged;
		}

		private void RaiseChanged(object sender, EventArgs e)
		{
			try
			{
				// Padding is pushed to the control only when the control is alive and shown and
				// this border is not disposed. A hidden control picks up the padding later through
				// VisibleChanged.
				if (_ctrl != null && !_ctrl.IsDisposed && _ctrl.Visible && !this.IsDisposed)
				{
					if (Visible)
					{
						// Example: a Padding of 2 on every side sets the control's own Padding to
						// 2, so the client layout stays inside the border band; a hidden border
						// sets it to 0 instead.
						_ctrl.Padding = Padding;
					}
					else
					{
						_ctrl.Padding = new Padding(0);
					}

					// Passing false invalidates only this control, not its children.
					_ctrl.Invalidate(false);
				}

				// Fired even when the control branch is skipped, so native window hosts are still
				// told of the change.
				if (Changed != null)
				{
					Changed(this, e);
				}
			}
			catch (Exception)
			{
			}
		}

		private void RefreshScheme()
		{
			// Muted while both colors change, so the two color setters do not each raise a
			// notification; a single RaiseChanged follows.
			UnRegisterBorderChanged();

			// The first line's color is passed to GetBorderColor together with the current color,
			// and the second line's with Color.Empty. Under Schemes.None the second line keeps
			// whatever color it had.
			_firstLine.Color = VisualStyle.GetBorderColor(_scheme, _firstLine.Color);

			if (_scheme != Schemes.None)
			{
				_secondLine.Color = VisualStyle.GetBorderColor(_scheme, Color.Empty);
			}

			RegisterBorderChanged();
			// Sent unconditionally because the line events were muted during the updates.
			RaiseChanged(this, EventArgs.Empty);
		}

		#endregion

		/// <summary>
		/// Gets a whole-window device context for nonclient painting. A wParam of 1 means the whole
		/// window, so no region is applied; any other value is used as a region handle and
		/// intersected with the DC.
		/// </summary>
		private static IntPtr GetDCEx(IntPtr hWnd, IntPtr wParam)
		{
			IntPtr regionHandle = IntPtr.Zero;
			int flags = 0x13; // DCX_WINDOW | DCX_CACHE | DCX_CLIPSIBLINGS
			if (wParam != (IntPtr)1)
			{
				flags |= 0x80; // DCX_INTERSECTRGN
				regionHandle = wParam;
			}
			return NativeMethods.GetDCEx(new HandleRef(null, hWnd), new HandleRef(null, regionHandle), flags);
		}

		private bool CheckAllOuterSides(BorderSides sides)
		{
			// Requires all four flags; for example Left|Top|Right gives false.
			return (sides & BorderSides.Left) != BorderSides.None
			        && (sides & BorderSides.Top) != BorderSides.None
					&& (sides & BorderSides.Right) != BorderSides.None
					&& (sides & BorderSides.Bottom) != BorderSides.None;
		}

		#region control

		private void _ctrl_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				// A parent or visibility change re-runs the padding sync and the repaint.
				RaiseChanged(this, EventArgs.Empty);
			}
			catch (Exception)
			{
			}
		}

		private void _ctrl_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				RaiseChanged(this, EventArgs.Empty);
			}
			catch (Exception)
			{
			}
		}

		private void _ctrl_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// Uses the same guards as RaiseChanged plus this border's own Visible flag, so a
				// hidden border draws nothing, while RaiseChanged still sets the control padding
				// to zero.
				if (_ctrl != null && !_ctrl.IsDisposed && _ctrl.Visible && !IsDisposed && Visible)
				{
					Draw(e.Graphics, _ctrl.ClientRectangle, Sides);
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#endregion

		#region internal methods

		/// <summary>
		/// True when any property differs from its constructor default, including edits inside
		/// either line.
		/// </summary>
		internal bool IsChanged()
		{
			return ShouldSerializeVisible() || ShouldSerializeScheme() || ShouldSerializePadding()
				|| ShouldSerializeFirstLine() || ShouldSerializeSecondLine() || ShouldSerializeSides();
		}

		internal void Reset()
		{
			// Each reset goes through a setter, so Changed can fire several times in one call;
			// ResetScheme only recolors when IsForm holds.
			ResetVisible();
			ResetScheme();
			ResetPadding();
			ResetFirstLine();
			ResetSecondLine();
			ResetSides();
		}

		/// <summary>
		/// Draws the second line first and the first line over it, so where they overlap the first
		/// line is on top. The Sides flags become four booleans for DrawRoundedBorder, one per
		/// edge, and an empty or negative rectangle draws nothing.
		/// </summary>
		internal void Draw(Graphics g, Rectangle clientRectangle, BorderSides sides)
		{
			if (clientRectangle.Width > 0 && clientRectangle.Height > 0)
			{
				// The second line needs both its own Visible flag and a positive thickness; the
				// first line has no visibility switch and only needs a thickness above zero.
				if (SecondLine.Visible && SecondLine.Thickness > 0)
				{
					Rectangle rect = clientRectangle;
					// Worked example: a client rectangle (0,0,100,50) with Inflate (1,1) becomes
					// (-1,-1,102,52), and an Offset of (2,0) then moves it to (1,-1,102,52). The
					// first line always uses the unmodified rectangle.
					if (SecondLine.Inflate != Size.Empty)
					{
						rect.Inflate(SecondLine.Inflate);
					}
					if (SecondLine.Offset != Point.Empty)
					{
						rect.Offset(SecondLine.Offset);
					}
					// Pens wrap GDI+ handles, hence the using blocks.
					using (Pen pen = new Pen(SecondLine.Color, SecondLine.Thickness))
					{
						pen.DashStyle = SecondLine.Style;
						g.DrawRoundedBorder(pen, rect, SecondLine.CornerRadius,
							(sides & BorderSides.Left) != BorderSides.None, (sides & BorderSides.Top) != BorderSides.None,
							(sides & BorderSides.Right) != BorderSides.None, (sides & BorderSides.Bottom) != BorderSides.None);
					}
				}
				if (FirstLine.Thickness > 0)
				{
					using (Pen pen = new Pen(FirstLine.Color, FirstLine.Thickness))
					{
						pen.DashStyle = FirstLine.Style;
						g.DrawRoundedBorder(pen, clientRectangle, FirstLine.CornerRadius,
							(sides & BorderSides.Left) != BorderSides.None, (sides & BorderSides.Top) != BorderSides.None,
							(sides & BorderSides.Right) != BorderSides.None, (sides & BorderSides.Bottom) != BorderSides.None);
					}
				}
			}
		}

		/// <summary>
		/// Paints the border in the nonclient area of the window in m. The host forwards its
		/// nonclient paint message here, with its default window procedure as wndProc. That
		/// procedure runs first so the standard frame and the scroll bars get painted. Then the
		/// band between the window edge and the padding is cleared to backColor and the border is
		/// drawn over it. When both scroll bars are shown, the square between them is filled with
		/// squareScrollsColor.
		/// </summary>
		internal void NcDrawBorder(ref Message m, ActionRef<Message> wndProc, Color backColor, Color squareScrollsColor, ScrollBars scrollBarsVisible)
		{
			// A hidden border reserves no band, so the inner rectangle computed below covers the
			// whole window.
			Padding barPadding = Padding;

			if (!Visible)
			{
				barPadding = Padding.Empty;
			}

			NativeMethods.RECT rect = new NativeMethods.RECT();
			// The window rectangle is in screen coordinates. paintClientRectangle has the same
			// size but its origin at 0,0, because the window DC from GetDCEx is relative to the
			// window's top-left corner.
			NativeMethods.GetWindowRect(new HandleRef(null, m.HWnd), ref rect);

			Rectangle paintClientRectangle = new Rectangle(0, 0, rect.right - rect.left, rect.bottom - rect.top);

			if (paintClientRectangle.Width < 1 || paintClientRectangle.Height < 1)
			{
				return;
			}

			// The default procedure is given a region covering the whole window in screen
			// coordinates, so it repaints all of its nonclient parts; the same handle is then
			// passed to GetDCEx as the region to intersect.
			m.WParam = NativeMethods.CreateRectRgn(rect.left, rect.top, rect.right, rect.bottom);
			wndProc.Invoke(ref m);

			IntPtr hdc = IntPtr.Zero;
			int id = 0;
			try
			{
				// GetDCEx can return zero; the finally block releases only a DC that was actually
				// obtained.
				hdc = GetDCEx(m.HWnd, m.WParam);
				if (hdc == IntPtr.Zero)
				{
					return;
				}

				// This is the inner rectangle inside the padding band. Example: a 200 by 100
				// window with Padding 2 gives (2,2,196,96). Negative sizes from a padding larger
				// than the window are clamped to 0 below.
				Rectangle dcRectangle = new Rectangle(barPadding.Left, barPadding.Top, paintClientRectangle.Width - barPadding.Size.Width,
					paintClientRectangle.Height - barPadding.Size.Height);
				dcRectangle.Width = dcRectangle.Width < 0 ? 0 : dcRectangle.Width;
				dcRectangle.Height = dcRectangle.Height < 0 ? 0 : dcRectangle.Height;
				// The DC state is saved before the clip is narrowed, so it can be restored for the
				// scroll corner, which lies inside the excluded area.
				if (scrollBarsVisible == ScrollBars.Both)
				{
					id = NativeMethods.SaveDC(new HandleRef(null, hdc));
				}

				if (dcRectangle.Width > 0 && dcRectangle.Height > 0)
				{
					// Excluding the inner rectangle limits all later output to the padding band,
					// so the client area and the scroll bars painted by the default procedure stay
					// untouched.
					NativeMethods.ExcludeClipRect(hdc, dcRectangle.Left, dcRectangle.Top, dcRectangle.Right, dcRectangle.Bottom);
				}

				// Drawing into an off-screen buffer and rendering once avoids the flicker of a
				// visible Clear followed by Draw.
				using (BufferedGraphics bufferedGraphics = BufferedGraphicsManager.Current.Allocate(hdc, paintClientRectangle))
				{
					using (Graphics g = bufferedGraphics.Graphics)
					{
						g.Clear(backColor);
						if (Visible)
						{
							// The whole window rectangle is the outline, so the first line runs
							// along the window edge.
							Draw(g, paintClientRectangle, Sides);
						}
						bufferedGraphics.Render();
					}
				}

				if (scrollBarsVisible == ScrollBars.Both)
				{
					// SaveDC returns 0 on failure; the restore is then skipped and the inner area
					// stays excluded.
					if (id != 0)
					{
						NativeMethods.RestoreDC(new HandleRef(null, hdc), id);
					}

					// Bottom-right square of the inner rectangle. Example: inner (2,2,196,96) with
					// scroll bars 17 pixels wide and high gives (181,81,17,17). If the inner width
					// is only 10, Left would be 12-17=-5, so the square is moved to the padding
					// edge and given the inner width.
					Rectangle scrollRectangle = new Rectangle(dcRectangle.Right - SystemInformation.VerticalScrollBarWidth,
						dcRectangle.Bottom - SystemInformation.HorizontalScrollBarHeight,
						SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight);
					if (scrollRectangle.Left < barPadding.Left)
					{
						scrollRectangle.X = barPadding.Left;
						scrollRectangle.Width = dcRectangle.Width;
					}
					if (scrollRectangle.Top < barPadding.Top)
					{
						scrollRectangle.Y = barPadding.Top;
						scrollRectangle.Height = dcRectangle.Height;
					}
					if (scrollRectangle.Width > 0 && scrollRectangle.Height > 0)
					{
						// A new Graphics on the restored DC, so the fill is not clipped away by
						// the earlier exclusion.
						using (Graphics g = Graphics.FromHdc(hdc))
						{
							using (SolidBrush brush = new SolidBrush(squareScrollsColor))
							{
								g.FillRectangle(brush, scrollRectangle);
							}
						}
					}
				}
			}
			finally
			{
				if (hdc != IntPtr.Zero)
				{
					// Every DC obtained from GetDCEx must be released, even after an early return
					// or an exception.
					NativeMethods.ReleaseDC(new HandleRef(null, m.HWnd), new HandleRef(null, hdc));
				}
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// <para xml:lang="en">Specifies whether this type (the type of the passed object) and another specified object are the same.</para>
		/// <para xml:lang="zh-cn">指定此类型（该 passed 对象的类型）和另一个指定对象是否相同。</para>
		/// </summary>
		/// <param name="other">
		/// <para xml:lang="en">Another object to compare with this instance.</para>
		/// <para xml:lang="zh-cn">要与此实例进行相等性比较的另一个对象。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if <paramref name="other"/> and this instance are the same type;
		/// otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果 <paramref name="other"/> 和此实例是相同类型，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public override bool Equals(object other)
		{
			// Delegates to ==, so equality goes by settings, not by identity.
			return other is Border && (Border)other == this;
		}

		/// <summary>
		/// <para xml:lang="en">Returns a string that represents the current object.</para>
		/// <para xml:lang="zh-cn">返回表示当前对象的字符串。</para>
		/// </summary>
		/// <returns>
		/// <para xml:lang="en">A string that represents the current object.</para>
		/// <para xml:lang="zh-cn">表示当前对象的字符串。</para>
		/// </returns>
		public override string ToString()
		{
			// Only Visible, Scheme and Padding appear in the text; the lines and sides are left
			// out.
			TypeConverter boolConverter = TypeDescriptor.GetConverter(typeof(bool));
			EnumConverter styleConverter = new EnumConverter(typeof(Schemes));
			TypeConverter paddingConverter = TypeDescriptor.GetConverter(typeof(Padding));
			return
				string.Format("[Visible={0}],[Scheme={1}],[Padding={2}]", boolConverter.ConvertToString(Visible),
					styleConverter.ConvertToString(Scheme), paddingConverter.ConvertToString(Padding));
		}

		/// <summary>
		/// <para xml:lang="en">Returns the hash code for this instance.</para>
		/// <para xml:lang="zh-cn">返回此实例的哈希代码。</para>
		/// </summary>
		/// <returns>
		/// <para xml:lang="en">A 32-bit signed integer that is the hash code for this instance.</para>
		/// <para xml:lang="zh-cn">此实例的哈希代码，即一个 32 位带符号的整数。</para>
		/// </returns>
		public override int GetHashCode()
		{
			// XOR of the same fields that == compares, so equal borders hash equally.
			return Visible.GetHashCode() ^ Scheme.GetHashCode() ^ Padding.GetHashCode() ^
				FirstLine.GetHashCode() ^ SecondLine.GetHashCode() ^ Sides.GetHashCode();
		}

		#endregion

		#region internal properties
		#region IsForm

		internal bool IsForm
		{
			// A border counts as being on a form when its control is hosted in a form, or when its
			// native window has a live handle. IsForm gates scheme recoloring both here and in the
			// line Color setter.
			get { return (_ctrl != null && _ctrl.FindForm() != null) || (_nativeWindow != null && _nativeWindow.Handle != IntPtr.Zero); }
		}

		#endregion
		#region CanUseMiddleLines

		internal bool CanUseMiddleLines
		{
			get { return _canUseMiddleLines; }
			set { _canUseMiddleLines = value; }
		}

		#endregion
		#endregion

		#region public properties
		#region Visible

		/// <summary>
		/// <para xml:lang="en">Gets or sets value indicating whether the border is visible.</para>
		/// <para xml:lang="zh-cn">获取或设置指示边框是否显示的值。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_Visible_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					RaiseChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion
		#region Scheme

		/// <summary>
		/// <para xml:lang="en">Gets or sets the scheme of the border.</para>
		/// <para xml:lang="zh-cn">获取或设置边框的颜色方案。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_Scheme_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public Schemes Scheme
		{
			get { return _scheme; }
			set
			{
				if (_scheme != value)
				{
					_scheme = value;
					// Outside a form the new scheme is only stored, with no recoloring and no
					// Changed event.
					if (IsForm)
					{
						// The host's own scheme wins: a control or native window that implements
						// IScheme with a scheme other than None overrides the assigned value. For
						// example, assigning Silver while the host reports a different scheme
						// leaves _scheme at the host's scheme.
						IScheme scheme = _ctrl as IScheme;
						if (scheme == null && _nativeWindow != null && _nativeWindow.Handle != IntPtr.Zero)
						{
							scheme = _nativeWindow as IScheme;
						}

						if (scheme != null && scheme.Scheme != Schemes.None)
						{
							_scheme = scheme.Scheme ;
						}

						// Recolors both lines and raises a single Changed.
						RefreshScheme();
					}
				}
			}
		}

		#endregion
		#region Padding

		/// <summary>
		/// <para xml:lang="en">Gets or sets value indicating whether the padding of the border.</para>
		/// <para xml:lang="zh-cn">获取或设置边框的插入区域值。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_Padding_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public Padding Padding
		{
			get { return _padding; }
			set
			{
				if (_padding != value)
				{
					_padding = value;
					// RaiseChanged copies the new padding onto the control.
					RaiseChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion
		#region FirstLine

		/// <summary>
		/// <para xml:lang="en">Gets the style of the first border.</para>
		/// <para xml:lang="zh-cn">获取第一条边框的样式。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_FirstLine_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Content)
		]
		public BorderFirstLine FirstLine
		{
			// Read-only: the line instance is fixed for the life of the border and edited in
			// place. Content visibility makes the designer serialize the line's members instead of
			// replacing the object.
			get { return _firstLine; }
		}

		#endregion
		#region SecondLine

		/// <summary>
		/// <para xml:lang="en">Gets the style of the second border.</para>
		/// <para xml:lang="zh-cn">获取第二条边框的样式。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_SecondLine_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Content)
		]
		public BorderSecondLine SecondLine
		{
			get { return _secondLine; }
		}

		#endregion
		#region Sides

		/// <summary>
		/// <para xml:lang="en">Gets or sets a combination of the <see cref="BorderSides"/> values.</para>
		/// <para xml:lang="zh-cn">获取或设置 <see cref="BorderSides"/> 值的组合。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_Sides_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public BorderSides Sides
		{
			get { return _sides; }
			set
			{
				if (_sides != value)
				{
					_sides = value;
					RaiseChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion
		#region IsAllOuterSidesSelected

		/// <summary>
		/// <para xml:lang="en">Gets value indicating whether the specified side select status is outer.</para>
		/// <para xml:lang="zh-cn">获取指示指定的侧边的选择状态是否位于外部的值。</para>
		/// </summary>
		[
		SRDescriptionAttribute ("GarteRen_WF_Controls_Drawing_Border_IsAllOuterSidesSelected_SUMMARY"),
		Browsable (false),
		EditorBrowsable (EditorBrowsableState.Never),
		DesignerSerializationVisibilityAttribute (DesignerSerializationVisibility.Hidden)
		]
		public bool IsAllOuterSidesSelected
		{
			// Computed on each read from the current Sides value.
			get { return CheckAllOuterSides(_sides); }
		}

		#endregion
		#endregion
	}
}
