/*
 * Describes the first border line: the dash style, color and thickness from LineBase plus corner
 * radii. Each instance keeps its constructor corner radius as the default for serialization and
 * Reset, and equality is by value. The Border back-reference, set by the owning Border, lets the
 * Color setter map a color through the owner's scheme when the owner is on a form. Changes are
 * reported through the inherited RaiseChanged, which the owning Border listens to.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteRen.WF.Controls.ComponentModel;

namespace GarteRen.WF.Controls.Drawing
{
	/// <summary>
	/// <para xml:lang="en">Encapsulates the inner subborder line style.</para>
	/// <para xml:lang="zh-cn">用于表示内置二级边框线的样式。</para>
	/// </summary>
	[
	Serializable,
	TypeConverter(typeof(CommonTypeConverter))
	]
	public sealed class BorderFirstLine : LineBase
	{
		/// <summary>
		/// The new modifier hides an inherited member of the same name; the constructors here use
		/// this empty radius as their default.
		/// </summary>
		internal static readonly new CornerRadius START_CORNER_RADIUS = CornerRadius.Empty;

		/// <summary>
		/// The constructor value; ShouldSerializeCornerRadius and ResetCornerRadius compare with it
		/// and restore it.
		/// </summary>
		private readonly CornerRadius _defaultCornerRadius;

		private CornerRadius _cornerRadius;

		#region constructors

		///<summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例。</para>
		/// </summary>
		internal BorderFirstLine()
			: this(START_LINE_STYLE)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure
		/// and specified the style of the border.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框的样式。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> that represents the style of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔样式的 <see cref="DashStyle"/>。</para>
		/// </param>
		internal BorderFirstLine(DashStyle style)
			: this(style, VisualStyle.BORDER_COLOR_SILVER)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure
		/// and specified the color of the border.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框的颜色。</para>
		/// </summary>
		/// <param name="color">
		/// <para xml:lang="en">The <see cref="Color"/> that represents the color of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔颜色的 <see cref="Color"/>。</para>
		/// </param>
		internal BorderFirstLine(Color color)
			: this(START_LINE_STYLE, color, START_THICKNESS)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure
		/// and specified the thickness of the border line.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框线的厚度。</para>
		/// </summary>
		/// <param name="width">
		/// <para xml:lang="en">The width of the pen line.</para>
		/// <para xml:lang="zh-cn">笔宽度。</para>
		/// </param>
		internal BorderFirstLine(int width)
			: this(START_LINE_STYLE, VisualStyle.BORDER_COLOR_SILVER, width)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure
		/// and specified the radii of the border corners.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框角的半径。</para>
		/// </summary>
		/// <param name="cornerRadius">
		/// <para xml:lang="en">The <see cref="CornerRadius"/> that represents the radii of the border corners.</para>
		/// <para xml:lang="zh-cn">表示边框角半径的 <see cref="CornerRadius"/>。</para>
		/// </param>
		internal BorderFirstLine(CornerRadius cornerRadius)
			: this(START_LINE_STYLE, VisualStyle.BORDER_COLOR_SILVER, START_THICKNESS, cornerRadius)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure and specified
		/// the color and style of the border.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框的颜色和样式。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> that represents the style of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔样式的 <see cref="DashStyle"/>。</para>
		/// </param>
		/// <param name="color">
		/// <para xml:lang="en">The <see cref="Color"/> that represents the color of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔颜色的 <see cref="Color"/>。</para>
		/// </param>
		internal BorderFirstLine(DashStyle style, Color color)
			: this(style, color, START_THICKNESS)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure and specified
		/// the color, thickness and style of the border.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框的颜色、厚度和样式。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> that represents the style of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔样式的 <see cref="DashStyle"/>。</para>
		/// </param>
		/// <param name="color">
		/// <para xml:lang="en">The <see cref="Color"/> that represents the color of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔颜色的 <see cref="Color"/>。</para>
		/// </param>
		/// <param name="width">
		/// <para xml:lang="en">The width of the pen line.</para>
		/// <para xml:lang="zh-cn">笔宽度。</para>
		/// </param>
		internal BorderFirstLine(DashStyle style, Color color, int width)
			: this(style, color, width, START_CORNER_RADIUS)
		{
		}

		/// <summary>
		/// <para xml:lang="en">Initializes a new instance of the <see cref="BorderFirstLine"/> structure and specified
		/// color, thinkness, style and radius of the border.</para>
		/// <para xml:lang="zh-cn">初始化 <see cref="BorderFirstLine"/> 结构的新实例并指定边框的颜色、厚度、样式和半径。</para>
		/// </summary>
		/// <param name="style">
		/// <para xml:lang="en">A <see cref="DashStyle"/> that represents the style of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔样式的 <see cref="DashStyle"/>。</para>
		/// </param>
		/// <param name="color">
		/// <para xml:lang="en">The <see cref="Color"/> that represents the color of the specified pen.</para>
		/// <para xml:lang="zh-cn">表示指定的笔颜色的 <see cref="Color"/>。</para>
		/// </param>
		/// <param name="width">
		/// <para xml:lang="en">The width of the pen line.</para>
		/// <para xml:lang="zh-cn">笔宽度。</para>
		/// </param>
		/// <param name="cornerRadius">
		/// <para xml:lang="en">The <see cref="CornerRadius"/> that represents the radii of the border corners.</para>
		/// <para xml:lang="zh-cn">表示边框角半径的 <see cref="CornerRadius"/>。</para>
		/// </param>
		internal BorderFirstLine(DashStyle style, Color color, int width, CornerRadius cornerRadius)
			: base(style, color, width)
		{
			// Every overload ends here, so the default and the current radius always start equal.
			_defaultCornerRadius = cornerRadius;

			_cornerRadius = _defaultCornerRadius;
		}

		#endregion

		#region operators

		/// <summary>
		/// <para xml:lang="en">Indicates whether two border line values are equal.</para>
		/// <para xml:lang="zh-cn">指示两个边框线值是否相等。</para>
		/// </summary>
		/// <param name="line1">
		/// <para xml:lang="en">The first border line value to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的第一个边框线值。</para>
		/// </param>
		/// <param name="line2">
		/// <para xml:lang="en">The second border line value to comare.</para>
		/// <para xml:lang="zh-cn">进行比较的第二个边框线值。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if the two values are equal; otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果两个值相等，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public static bool operator ==(BorderFirstLine line1, BorderFirstLine line2)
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

				// The Border back-reference is ignored, so lines of different borders with the
				// same settings compare equal.
				return line1.Style == line2.Style && line1.Color == line2.Color
					&& line1.Thickness == line2.Thickness
					&& line1.CornerRadius == line2.CornerRadius;
			}
		}

		/// <summary>
		/// <para xml:lang="en">Indicates whether two border line values are unequal.</para>
		/// <para xml:lang="zh-cn">指示两个边框线值是否不相等。</para>
		/// </summary>
		/// <param name="line1">
		/// <para xml:lang="en">The first border line value to compare.</para>
		/// <para xml:lang="zh-cn">进行比较的第一个边框线值。</para>
		/// </param>
		/// <param name="line2">
		/// <para xml:lang="en">The second border line value to comare.</para>
		/// <para xml:lang="zh-cn">进行比较的第二个边框线值。</para>
		/// </param>
		/// <returns>
		/// <para xml:lang="en"><c>true</c> if the two values are unequal; otherwise, <c>false</c>.</para>
		/// <para xml:lang="zh-cn">如果两个值不相等，则为 <c>true</c>；否则为 <c>false</c>。</para>
		/// </returns>
		public static bool operator !=(BorderFirstLine line1, BorderFirstLine line2)
		{
			return !(line1 == line2);
		}

		#endregion

		#region private methods
		#region ShouldSerialize

		/// <summary>
		/// Found by name by the WinForms designer, like the other ShouldSerialize and Reset pairs.
		/// </summary>
		private bool ShouldSerializeCornerRadius()
		{
			return CornerRadius != _defaultCornerRadius;
		}

		#endregion

		#region Reset

		private void ResetCornerRadius()
		{
			// Goes through the setter, which only raises a change when the radius really differs.
			CornerRadius = _defaultCornerRadius;
		}

		#endregion
		#endregion

		#region override methods
		#region IsChanged、Reset

		internal override bool IsChanged()
		{
			// Extends the inherited check with the corner radius, so
			// Border.ShouldSerializeFirstLine also sees radius edits.
			return base.IsChanged() || ShouldSerializeCornerRadius();
		}

		internal override void Reset()
		{
			// Restores the inherited style, color and thickness first, then the radius.
			base.Reset();
			ResetCornerRadius();
		}

		#endregion

		///<summary>
		///<para xml:lang="en">Specifies whether this type (the type of the passed object) and another specified object are the same.</para>
		///<para xml:lang="zh-cn">指定此类型（该 passed 对象的类型）和另一个指定对象是否相同。</para>
		///</summary>
		///<param name="other">
		///<para xml:lang="en">Another object to compare with this instance.</para>
		///<para xml:lang="zh-cn">要与此实例进行相等性比较的另一个对象。</para>
		///</param>
		///<returns>
		///<para xml:lang="en"><c>true</c> if <paramref name="other"/> and this instance are the same type;
		/// otherwise, <c>false</c>.</para>
		///<para xml:lang="zh-cn">如果 <paramref name="other"/> 和此实例是相同类型，则为 <c>true</c>；否则为 <c>false</c>。</para>
		///</returns>
		public override bool Equals(object other)
		{
			// Delegates to ==, so equality goes by value.
			return other is BorderFirstLine && (BorderFirstLine)other == this;
		}

		///<summary>
		///<para xml:lang="en">Returns a string that represents the current object.</para>
		///<para xml:lang="zh-cn">返回表示当前对象的字符串。</para>
		///</summary>
		///<returns>
		///<para xml:lang="en">A string that represents the current object.</para>
		///<para xml:lang="zh-cn">表示当前对象的字符串。</para>
		///</returns>
		public override string ToString()
		{
			// Appends the radius to the inherited text, for example base text followed by
			// ,[CornerRadius=...].
			return string.Format("{0},[CornerRadius={1}]", base.ToString(), CornerRadius.ToString());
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
			// Combines the inherited hash with the radius, matching the fields == compares.
			return base.GetHashCode() ^ CornerRadius.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Assigned by the Border constructor. The Color setter dereferences it without a check, so
		/// it must be set before a color is assigned through the property.
		/// </summary>
		internal Border Border { get; set; }

		internal bool IsSchemeColor
		{
			// Asks VisualStyle whether the current color is treated as a scheme border color.
			get { return VisualStyle.IsSchemeColorBorder(Color); }
		}

		///<summary>
		///<para xml:lang="en">Gets or sets the color that is specified by this line.</para>
		///<para xml:lang="zh-cn">获取或设置由进行线指定的颜色。</para>
		///</summary>
		[
		SRDescription ("GarteRen_WF_Controls_Drawing_LineBase_Color_SUMMARY"),
		RefreshProperties(RefreshProperties.Repaint),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public override Color Color
		{
			get { return base.Color; }
			set
			{
				// Assigning the same color does nothing. On a form, the value is mapped through
				// VisualStyle.GetBorderColor with the owner's scheme and stored through the base
				// setter. Elsewhere it is written straight into the base field without calling the
				// base setter, and a change is raised.
				if (base.Color != value)
				{
					if (Border.IsForm)
					{
						base.Color = VisualStyle.GetBorderColor(Border.Scheme, value);
					}
					else
					{
						base._color = value;
						RaiseChanged(this, new EventArgs());
					}
				}
			}
		}
		#region CornerRadius

		/// <summary>
		/// <para xml:lang="en">Gets or sets a <see cref="CornerRadius"/> value that represents the corner radii of the border.</para>
		/// <para xml:lang="zh-cn">获取或设置一个表示边框角半径的 <see cref="CornerRadius"/> 值。</para>
		/// </summary>
		[
		SRDescription ("GarteRen_WF_Controls_Drawing_BorderFirstLine_CornerRadius_SUMMARY"),
		RefreshProperties (RefreshProperties.Repaint),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public CornerRadius CornerRadius
		{
			get { return _cornerRadius; }
			set
			{
				if (_cornerRadius != value)
				{
					_cornerRadius = value;
					// The owning Border hooks this line's Changed event, so a radius edit reaches
					// the border's padding sync and repaint.
					RaiseChanged(this, new EventArgs());
				}
			}
		}

		#endregion
	}
}
