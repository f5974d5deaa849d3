/*
 * Describes one data grid line: the LineBase style, color and thickness plus a visibility flag.
 * Constructors fill missing arguments with the base starting values, the silver grid line color
 * and visible. The given visibility becomes the default used by serialization and Reset. Equality
 * and hashing cover all four values. The owning GridLines object, set through an internal
 * property, supplies IsForm and Scheme so the Color setter can map colors through the scheme.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteRen.WF.Controls.ComponentModel;

namespace GarteRen.WF.Controls.Drawing
{
	/// <summary>
	/// <para xml:lang="en">Represents the grid lines of the <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> control.</para>
	/// <para xml:lang="zh-cn">表示 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 控件的网格线。</para>
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(CommonTypeConverter))
	]
	public class GridLine : LineBase
	{
		private const bool START_VISIBLE = true;

		/// <summary>
		/// These initializer values are overwritten by the main constructor, which every overload
		/// reaches.
		/// </summary>
		private readonly bool _defaultVisible = START_VISIBLE;

		private bool _visible = true;

		#region constructors

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例。</para>
		/// </summary>
		internal GridLine()
			: this(START_LINE_STYLE)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure
		/// and specified the style of grid line.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例并指定网格线样式。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> enumerated constant that represents line caps,
		/// line joins, and dash style of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> cell border lines.</para>
		/// <para xml:lang="zh-cn">表示 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 单元格边框线的线头、轮廓线连接方式和虚线样式的 <see cref="DashStyle"/> 枚举常数。</para>
		/// </param>
		internal GridLine(DashStyle style)
			: this(style, VisualStyle.GRID_LINES_COLOR_SILVER)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure
		/// and specified the color of grid line.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例并指定网格线颜色。</para>
		/// </summary>
		/// <param name="color">
		/// <para xml:lang="en">A <see cref="Color"/> enumerated constant that represents the colors of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定画笔的颜色的 <see cref="Color"/> 枚举常数。</para>
		/// </param>
		internal GridLine(Color color)
			: this(START_LINE_STYLE, color)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure
		/// and specified whether the grid line is visible.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例并指定网格线是否可见。</para>
		/// </summary>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the grid lines is visible.</para>
		/// <para xml:lang="zh-cn">网格线是否是显示的。</para>
		/// </param>
		internal GridLine(bool visible)
			: this(START_LINE_STYLE, VisualStyle.GRID_LINES_COLOR_SILVER, START_THICKNESS, visible)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure and specified the style
		/// and color of grid line.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例并指定网格线样式和颜色。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> enumerated constant that represents line caps,
		/// line joins, and dash style of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> cell border lines.</para>
		/// <para xml:lang="zh-cn">表示 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 单元格边框线的线头、轮廓线连接方式和虚线样式的 <see cref="DashStyle"/> 枚举常数。</para>
		/// </param>
		/// <param name="color">
		/// <para xml:lang="en">A <see cref="Color"/> enumerated constant that represents the colors of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定画笔的颜色的 <see cref="Color"/> 枚举常数。</para>
		/// </param>
		internal GridLine(DashStyle style, Color color)
			: this(style, color, START_THICKNESS)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure and specified the style,
		/// color and thickness of grid line.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例并指定网格线样式、颜色和厚度。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> enumerated constant that represents line caps,
		/// line joins, and dash style of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> cell border lines.</para>
		/// <para xml:lang="zh-cn">表示 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 单元格边框线的线头、轮廓线连接方式和虚线样式的 <see cref="DashStyle"/> 枚举常数。</para>
		/// </param>
		/// <param name="color">
		/// <para xml:lang="en">A <see cref="Color"/> enumerated constant that represents the colors of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定画笔的颜色的 <see cref="Color"/> 枚举常数。</para>
		/// </param>
		/// <param name="thickness">
		/// <para xml:lang="en">The thickness of grid line.</para>
		/// <para xml:lang="zh-cn">网格线的粗细。</para>
		/// </param>
		internal GridLine(DashStyle style, Color color, int thickness)
			: this(style, color, thickness, START_VISIBLE)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="GridLine"/> structure and specified the style,
		/// color, thickness and shown status of grid line.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="GridLine"/> 结构的新实例并指定网格线样式、颜色、厚度和是否显示。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> enumerated constant that represents line caps,
		/// line joins, and dash style of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> cell border lines.</para>
		/// <para xml:lang="zh-cn">表示 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 单元格边框线的线头、轮廓线连接方式和虚线样式的 <see cref="DashStyle"/> 枚举常数。</para>
		/// </param>
		/// <param name="color">
		/// <para xml:lang="en">A <see cref="Color"/> enumerated constant that represents the colors of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定画笔的颜色的 <see cref="Color"/> 枚举常数。</para>
		/// </param>
		/// <param name="thickness">
		/// <para xml:lang="en">The thickness of grid line.</para>
		/// <para xml:lang="zh-cn">网格线的粗细。</para>
		/// </param>
		/// <param name="visible">
		/// <para xml:lang="en">Whether the grid lines is visible.</para>
		/// <para xml:lang="zh-cn">网格线是否是显示的。</para>
		/// </param>
		internal GridLine(DashStyle style, Color color, int thickness, bool visible)
			: base(style, color, thickness)
		{
			// The default and the current visibility start equal, so Visible does not count as
			// changed right after construction.
			_defaultVisible = visible;

			_visible = visible;
		}

		#endregion

		#region operators

		/// <summary>
		/// <para xml:lang="en">Indicates whether two grid line values are equal.</para>
		/// <para xml:lang="zh-cn">指示两个网格线值是否相等。</para>
		/// </summary>
		/// <param name="line1">
		/// <para xml:lang="en">The first grid line of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> enumerated constant
		/// to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 枚举常数的第一个网格线。</para>
		/// </param>
		/// <param name="line2">
		/// <para xml:lang="en">The second grid line of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> enumerated constant
		/// to comare.</para>
		/// <para xml:lang="zh-cn">进行比较的 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 枚举常数的第二个网格线。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if the two values are equal; otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果两个值相等，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public static bool operator ==(GridLine line1, GridLine line2)
		{
			// The casts to object force a reference comparison, so this operator is not called
			// recursively.
			if ((object)line1 == null)
			{
				if ((object)line2 == null)
				{
					return true;
				}

				return false;
			}
			else
			{
				if ((object)line2 == null)
				{
					return false;
				}

				// Visible is part of equality, alongside style, color and thickness; the GridLines
				// owner is ignored.
				return line1.Style == line2.Style && line1.Color == line2.Color && line1.Thickness == line2.Thickness && line1.Visible == line2.Visible;
			}
		}

		/// <summary>
		/// <para xml:lang="en">Indicates whether two grid line values are unequal.</para>
		/// <para xml:lang="zh-cn">指示两个网格线值是否不相等。</para>
		/// </summary>
		/// <param name="line1">
		/// <para xml:lang="en">The first grid line of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> enumerated constant
		/// to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 枚举常数的第一个网格线。</para>
		/// </param>
		/// <param name="line2">
		/// <para xml:lang="en">The second grid line of <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> enumerated constant
		/// to comare.</para>
		/// <para xml:lang="zh-cn">进行比较的 <see cref="T:GarteRen.WF.Controls.DataGridViewX2"/> 枚举常数的第二个网格线。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if the two values are unequal; otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果两个值不相等，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public static bool operator !=(GridLine line1, GridLine line2)
		{
			return !(line1 == line2);
		}

		#endregion

		#region private methods
		#region ShouldSerialize

		/// <summary>
		/// Found by name by the WinForms designer; Visible is written only when it differs from the
		/// constructor value.
		/// </summary>
		private bool ShouldSerializeVisible()
		{
			return _visible != _defaultVisible;
		}

		#endregion

		#region Reset

		private void ResetVisible()
		{
			// Goes through the setter, so a real change raises a notification.
			Visible = _defaultVisible;
		}

		#endregion
		#endregion

		#region public methods
		#region IsChanged、Reset

		internal virtual bool IsChanged()
		{
			// Adds visibility to the inherited change check.
			return base.IsChanged() || ShouldSerializeVisible();
		}

		internal virtual void Reset()
		{
			// Restores the inherited style, color and thickness first, then visibility.
			base.Reset();
			ResetVisible();
		}

		#endregion

		#region Equals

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
			// Delegates to ==, so equality goes by value.
			return other is GridLine && (GridLine)other == this;
		}

		#endregion

		#region ToString、GetHashCode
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
			TypeConverter boolConverter = TypeDescriptor.GetConverter(typeof(bool));
			// Example: a visible line prints as [Visible=True] followed by the inherited text.
			return string.Format("[Visible={0}],{1}", boolConverter.ConvertToString(Visible), base.ToString());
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
			// Combines visibility with the inherited hash, matching the fields == compares.
			return Visible.GetHashCode() ^ base.GetHashCode();
		}

		#endregion
		#endregion

		#region internal properties

		/// <summary>
		/// Owner back-reference. The Color setter reads it without a null check, so it must be set
		/// before a color is assigned through the property.
		/// </summary>
		internal GridLines GridLines { get; set; }

		#endregion

		#region public properties

		/// <summary>
		/// <para xml:lang="en">Gets or sets the color that is specified by this grid line.</para>
		/// <para xml:lang="zh-cn">获取或设置由此网格线进行指定的颜色。</para>
		/// </summary>
		[
		SRDescription ("GarteRen_WF_Controls_Drawing_LineBase_Color_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public override Color Color
		{
			get { return base.Color; }
			set
			{
				if (base.Color != value)
				{
					// On a form, the value goes through VisualStyle.GetGridLinesColor with the
					// owner's scheme and then the base setter. Otherwise it is written into the
					// base field directly.
					if (GridLines.IsForm)
					{
						base.Color = VisualStyle.GetGridLinesColor (GridLines.Scheme, value);
					}
					else
					{
						_color = value;
					}
				}
			}
		}

		/// <summary>
		/// <para xml:lang="en">Gets or sets whether this grid line is visible.</para>
		/// <para xml:lang="zh-cn">获取或设置此网格线是否显示。</para>
		/// </summary>
		[
		SRDescription ("GarteRen_WF_Controls_Drawing_GridLine_Visible_SUMMARY"),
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
					// Announced through the inherited RaiseChanged, like the other line changes.
					RaiseChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion
	}
}
