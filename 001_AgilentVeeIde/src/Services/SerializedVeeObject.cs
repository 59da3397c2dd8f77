/*
 * Supplies fixed text templates for VEE objects, each a nested parenthesized description of one
 * component that callers read as a ready-made string. Every member is a public static readonly
 * string built from literal pieces with the + operator. The class therefore holds no mutable
 * state, has no methods and needs no particular call order. Most templates open with component 0
 * and a quoted kind, followed by optional name, properties, interface, implementation and views
 * groups. The earlier templates join their pieces with single spaces on one line; the later ones
 * end each piece with a newline and indent inner groups with tabs or spaces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.Vee.Ide.Services
{
	/// <summary>
	/// This class holds a few static variables that are the text representations of VEE objects.
	/// </summary>
	internal static class SerializedVeeObject
	{
		/// <summary>
		/// The smallest template, with only a kind and a views group and no interface or
		/// implementation. The empty literal piece adds nothing, so the joined value reads
		/// (component 0 "Start25" (views (icon) (detail) (title off) (active detail))). Fields are
		/// initialized in textual order when the class is first used. Since no field refers to
		/// another, reordering them changes no value.
		/// </summary>
		public static readonly string Start =
			"(component " +
			"0 " +
			"\"Start25\" " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(title off) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Single-input branch template: input 1 is A, and outputs 1 and 2 are Then and Else. The
		/// condition is wrapped by joining an escaped quote on each side, so the text carries
		/// "0&lt;=A AND A&lt;10" inside literal double quotes; changing the condition means editing
		/// only the middle literal. The value ends with a closing paren and a trailing space,
		/// unlike most templates here.
		/// </summary>
		public static readonly string IfThenElse =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes) " +
			") " +
			"" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints) " +
			") " +
			"" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "0<=A AND A<10" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active detail)" +
			")" +
		  ") ";

		/// <summary>
		/// Two-input comparison on the same IfThenElse kind as the template above, with an added
		/// name group reading If A == B. Inputs A and B are numbered 1 and 2. The name group is
		/// joined to the interface group with no space between the parentheses, and the views group
		/// makes the icon active instead of the detail view.
		/// </summary>
		public static readonly string ConditionalEquals =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A == B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A == B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Same layout as ConditionalEquals, with only the name and the quoted expression changed
		/// to read A ~= B. The name and the expr text are separate literals, so editing one leaves
		/// the other as it was; keep them in step by hand.
		/// </summary>
		public static readonly string ConditionalAlmostEquals =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A ~= B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A ~= B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Not-equal variant of the two-input comparison; the name and the expression both hold A
		/// != B. Apart from those two literals it matches ConditionalEquals piece for piece,
		/// including the numbering of the A and B inputs and of the Then and Else outputs.
		/// </summary>
		public static readonly string ConditionalNotEqual =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A != B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A != B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Less-than variant, with name If A &lt; B and expression A &lt; B. The less-than sign
		/// sits inside a C# string and needs no escaping here. The surrounding quotes in the text
		/// come from the escaped-quote pieces on either side of the expression.
		/// </summary>
		public static readonly string ConditionalLessThan =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A < B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A < B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";
		
		/// <summary>
		/// Greater-than variant of the comparison template, with name If A &gt; B and expression A
		/// &gt; B. Every other group is identical to ConditionalLessThan, including the active icon
		/// view and the locked Then and Else outputs.
		/// </summary>
		public static readonly string ConditionalGreaterThan =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A > B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A > B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";
		
		/// <summary>
		/// Less-than-or-equal variant whose name and expression hold A &lt;= B. The two characters
		/// of the operator sit together inside a single literal, so the text carries them with no
		/// space between.
		/// </summary>
		public static readonly string ConditionalLessThanOrEqual =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A <= B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A <= B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";
		
		/// <summary>
		/// Greater-than-or-equal variant holding A &gt;= B. It closes the seven two-input
		/// comparison templates, ConditionalEquals through this one, which share every piece except
		/// the name and the expression. A change to terminal layout must be copied into all seven
		/// by hand.
		/// </summary>
		public static readonly string ConditionalGreaterThanOrEqual =
			"(component " +
			"0 " +
			"\"IfThenElse\" " +
			"" +
			"(name \"If A >= B\")" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes)" +
			")" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes)" +
			")" +
			"(output " +
			"1 " +
			"" +
			"(name \"Then\") " +
			"(lock name constraints)" +
			")" +
			"(output " +
			"2 " +
			"" +
			"(name \"Else\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"" +
			"(implementation " +
			"(expr " +
			"\"" + "A >= B" + "\"" +
			")" +
			") " +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";
		
		/// <summary>
		/// Counting loop template with one output named Count and an implementation count of 10.
		/// Its icon view names loop.icn, the same image used by the other loop templates below. The
		/// implementation piece starts with its own leading space, so the text reads constraints)))
		/// (implementation (count 10)) (views.
		/// </summary>
		public static readonly string ForCount =
			"(component " +
			"0 " +
			"\"ForCount\" " +
			"" +
			"(interface " +
			"(output " +
			"1 " +
			"" +
			"(name \"Count\") " +
			"(lock name constraints)" +
			")" +
			")" +
			" (implementation " +
			"(count 10)" +
			") " +
			"(views " +
			"(icon (iconImage loop.icn) " +
			") " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Range loop template whose single output is Data. The implementation writes from 0, thru
		/// 9 and step 1 as three separate groups, so changing the range means editing those
		/// literals. The views match ForCount, with the detail view active.
		/// </summary>
		public static readonly string ForRange =
			"(component " +
			"0 " +
			"\"ForRange\" " +
			"(interface " +
			"(output " +
			"1 " +
			"(name \"Data\") " +
			"(lock name constraints) " +
			")" +
			") " +
			"(implementation " +
			"(from 0) " +
			"(thru 9) " +
			"(step 1)" +
			")" +
			" (views " +
			"(icon (iconImage loop.icn)" +
			") " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Logarithmic range loop whose implementation holds from 1 and thru 1000, with a perDecade
		/// 10 group where ForRange has step. Its terminal and views groups match ForRange piece for
		/// piece.
		/// </summary>
		public static readonly string ForLogRange =
			"(component " +
			"0 " +
			"\"ForLogRange\" " +
			"(interface " +
			"(output " +
			"1 " +
			"(name \"Data\") " +
			"(lock name constraints) " +
			")" +
			") " +
			"(implementation " +
			"(from 1) " +
			"(thru 1000) " +
			"(perDecade 10)" +
			")" +
			" (views " +
			"(icon (iconImage loop.icn)" +
			") " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Collection loop with input 1 named and tagged Collection and output 1 named Element. The
		/// forEachExpr value is an escaped pair of quotes, so the text holds an empty quoted string
		/// rather than leaving the group out. The implementation also carries its own name group.
		/// </summary>
		public static readonly string ForEach =
			"(component " +
			"0 " +
			"\"ForEach\" " +
			"(interface " +
			"(input 1 " +
			"(name \"Collection\") " +
			"(tag \"Collection\") " +
			"(lock name)" +
			"(optional yes) " +
			")" +
			"(output 1 " +
			"(name \"Element\") " +
			"(lock name constraints)" +
			")" +
			")" +
			"(implementation " +
			"(name \"For Each Element In\") " +
			"(forEachExpr \"\")" +
			")" +
			"(views " +
			"(icon (iconImage loop.icn) " +
			") " +
			"(detail) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Repeat loop template of kind RepeatUntilBreak whose only output is Continuous, with no
		/// implementation group. The iconImage piece has no trailing space, so the text reads (icon
		/// (iconImage loop.icn)) with the image name followed directly by the closing parens.
		/// </summary>
		public static readonly string UntilBreak =
			"(component " +
			"0 " +
			"\"RepeatUntilBreak\" " +
			"(interface " +
			"(output 1 " +
			"(name \"Continuous\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"(views " +
			"(icon " +
			"(iconImage loop.icn" +
			")" +
			") " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Timed loop template of kind OnCycle with output Alarm and an implementation cycle of 1.
		/// The field name OnCyle differs from the quoted kind. C# code refers to the field by its
		/// name, so renaming the field means updating every use, while the quoted kind can change
		/// independently.
		/// </summary>
		public static readonly string OnCyle =
			"(component " +
			"0 " +
			"\"OnCycle\" " +
			"(interface " +
			"(output " +
			"1 " +
			"(name \"Alarm\") " +
			"(lock name constraints)" +
			")" +
			") " +
			"(implementation " +
			"(cycle " +
			"1" +
			")" +
			")" +
			" (views " +
			"(icon " +
			"(iconImage loop.icn " +
			")" +
			") " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Template with only a kind and views, like Break below, so it defines no terminals. The
		/// first views piece ends without a space, and the next piece supplies the leading space
		/// before (detail).
		/// </summary>
		public static readonly string Next =
			"(component " +
			"0 " +
			"\"Next\" " +
			"(views " +
			"(icon)" +
			" (detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Same shape as Next but with kind Break. The joined text reads (component 0 "Break"
		/// (views (icon) (detail) (terminals on) (active icon))).
		/// </summary>
		public static readonly string Break =
			"(component " +
			"0 " +
			"\"Break\" " +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Two-input merge template named JCT, with inputs A and B and a single output Data. Unlike
		/// most templates here, its terminals carry only name groups, with no lock, tag or optional
		/// groups.
		/// </summary>
		public static readonly string Junction =
			"(component " +
			"0 " +
			"\"Junction\" " +
			"" +
			"(name \"JCT\")" +
			"" +
			"(interface " +
			"(input " +
			"1 " +
			"(name \"A\")" +
			") " +
			"(input " +
			"2 " +
			"(name \"B\")" +
			")" +
			"" +
			"(output " +
			"1 " +
			"(name \"Data\")" +
			")" +
			") " +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Template whose single output is also named Do, matching its kind. It has no inputs and
		/// no implementation group, and the views piece opens with a leading space.
		/// </summary>
		public static readonly string Do =
			"(component " +
			"0 " +
			"\"Do\" " +
			"(interface " +
			"(output " +
			"1 " +
			"(name \"Do\")" +
			")" +
			")" +
			" (views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Template with input A tagged InData and output X. The tag value is written bare, without
		/// the quotes that wrap tag values in most later templates, so InData appears unquoted in
		/// the text.
		/// </summary>
		public static readonly string Gate =
			"(component " +
			"0 " +
			"\"Gate\" " +
			"(interface " +
			"(input " +
			"1 " +
			"(name \"A\") " +
			"(tag InData)" +
			")" +
			" (output " +
			"1 " +
			"(name \"X\")" +
			")" +
			")" +
			" (views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Template of kind SampleHold with data input InData, a second input named XEQ, and output
		/// OutData. Input 2 is the only terminal here with a type group, type trigger, which sets
		/// it apart from the data input; Collector uses the same pattern.
		/// </summary>
		public static readonly string SampleAndHold =
			"(component " +
			"0 " +
			"\"SampleHold\" " +
			"(interface " +
			"(input " +
			"1 " +
			"(name \"InData\") " +
			"(tag \"InData\") " +
			"(lock constraints) " +
			")" +
			" (input " +
			"2 " +
			"(type trigger) " +
			"(name \"XEQ\") " +
			"(lock name constraints) " +
			")" +
			" (output " +
			"1 " +
			"(name \"OutData\")" +
			")" +
			")" +
			" (views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Template whose properties group sets enterButton and escapeButton to 0, ahead of the
		/// interface; its single output is Go. Like Start, its views turn the title off.
		/// </summary>
		public static readonly string Confirm =
			"(component " +
			"0 " +
			"\"Confirm25\" " +
			"" +
			"(properties " +
			"(enterButton " +
			"0" +
			") " +
			"(escapeButton " +
			"0" +
			")" +
			"" +
			")" +
			"" +
			"(interface " +
			"(output " +
			"1 " +
			"(name \"Go\") " +
			"(lock name constraints)" +
			")" +
			")" +
			" (views " +
			"(icon) " +
			"(detail) " +
			"(title off) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Template of kind Delay whose implementation holds a delay of 1 and whose output is Done.
		/// The value 1 is its own literal piece between the opening and closing of the delay group,
		/// so editing the default touches only that piece.
		/// </summary>
		public static readonly string Delay =
			"(component " +
			"0 " +
			"\"Delay\" " +
			"(interface " +
			"(output " +
			"1 " +
			"(name \"Done\")" +
			")" +
			") " +
			"(implementation " +
			"(delay " +
			"1" +
			")" +
			")" +
			" (views " +
			"(icon) " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Written as one literal after the header pieces, unlike its neighbours, so the whole
		/// views group sits in a single string. The result is (component 0 "ExitThread" (views
		/// (icon) (detail) (terminals on) (active icon))).
		/// </summary>
		public static readonly string ExitThread =
			"(component " +
			"0 " +
			"\"ExitThread\" (views (icon) (detail) (terminals on) (active icon)))";

		/// <summary>
		/// Same views as ExitThread, but built piece by piece; the kind is ExitContext, and there
		/// are no terminals or implementation.
		/// </summary>
		public static readonly string ExitContext =
			"(component " +
			"0 " +
			"\"ExitContext\" " +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// The Stop field's quoted kind is ExitProcess, not Stop, and its implementation sets code
		/// 0. The icon view points to stop.icn. Callers use the field name while the text carries
		/// the kind, so the two can be renamed separately.
		/// </summary>
		public static readonly string Stop =
			"(component " +
			"0 " +
			"\"ExitProcess\" " +
			"(implementation " +
			"(code " +
			"0" +
			")" +
			")" +
			" (views " +
			"(icon " +
			"(iconImage stop.icn)" +
			")" +
			" (detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Template of kind Escape with code 1 and the message User Generated Error between escaped
		/// quotes. Compare Stop, whose code is 0 and which carries no message.
		/// </summary>
		public static readonly string RaiseError =
			"(component " +
			"0 " +
			"\"Escape\" " +
			"(implementation " +
			"(code " +
			"1" +
			") " +
			"(message " +
			"\"User Generated Error\"" +
			")" +
			")" +
			" (views " +
			"(icon) " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Formula template with optional input A and output Result, and expression 2*A+3. Its expr
		/// group holds a leading 1 before the quoted expression, which the IfThenElse expr groups
		/// lack. The detail view sets an extent pair of 145 and 37.
		/// </summary>
		public static readonly string Formula =
			"(component " +
			"0 " +
			"\"Formula\" " +
			"" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes) " +
			") " +
			"" +
			"(output " +
			"1 " +
			"" +
			"(name \"Result\") " +
			"(tag \"Result\") " +
			"(optional yes) " +
			"(lock name)" +
			")" +
			") " +
			"" +
			"" +
			"(implementation " +
			"" +
			"(expr " +
			"1 " +
			"\"" + "2*A+3" + "\"" +
			")" +
			") " +
			"" +
			"" +
			"(views " +
			"(icon) " +
			"(detail (extent 145 37)) " +
			"(terminals on) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Script template with inputs A and B and output X. The matlabexpr group holds 1 and the
		/// quoted text X=A+B, and the implementation carries its own name group. All three
		/// terminals are optional.
		/// </summary>
		public static readonly string MATLABScript =
			"(component " +
			"0 " +
			"\"MATLABScript\" " +
			"" +
			"(interface " +
			"(input " +
			"1 " +
			"" +
			"(name \"A\") " +
			"(optional yes) " +
			") " +
			"" +
			"(input " +
			"2 " +
			"" +
			"(name \"B\") " +
			"(optional yes) " +
			")" +
			"" +
			"(output " +
			"1 " +
			"" +
			"(name \"X\") " +
			"(optional yes) " +
			")" +
			"" +
			") " +
			"" +
			"" +
			"(implementation " +
			"(name \"MATLAB Script\") " +
			"" +
			"(matlabexpr " +
			"1 " +
			"\"" + "X=A+B" + "\"" +
			")" +
			") " +
			"" +
			"" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Container template whose kind is Context and whose name is UserObject. The
		/// implementation holds configuration and popupMoveable flags, and the detail view sets
		/// extent 350 300 while the icon is the active view.
		/// </summary>
		public static readonly string UserObject =
			"(component " +
			"0 " +
			"\"Context\" " +
			"(name \"UserObject\")" +
			"(implementation " +
			"(configuration)" +
			"(popupMoveable)" +
			")" +
			"(views " +
			"(icon) " +
			"(detail (extent 350 300)) " +
			"(terminals on) " +
			"(active icon)" +
			")" +
			")";

		/// <summary>
		/// Same implementation flags as UserObject, but with kind UserFunction. Its views list only
		/// a detail view, which is also the active one, and there is no icon group.
		/// </summary>
		public static readonly string UserFunction =
			"(component " +
			"0 " +
			"\"UserFunction\" " +
			"(name \"UserFunction\")" +
			"(implementation " +
			"(configuration)" +
			"(popupMoveable)" +
			") " +
			"(views " +
			"(detail (extent 350 300)) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Call template naming the target myFunction with a parmMode of rev30. The callFunc
		/// literal and the name group Call Function are separate text, so changing the target
		/// leaves the displayed name as it was.
		/// </summary>
		public static readonly string Call =
			"(component " +
			"0 " +
			"\"Call\" " +
			"(name \"Call Function\")" +
			"(implementation " +
			"(callFunc \"myFunction\") " +
			"(parmMode \"rev30\")" +
			") " +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(terminals on) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Library import template with libName myLib and fileName myFile. DeleteLibrary uses the
		/// same libName literal, so templates meant to refer to one library need both edited.
		/// </summary>
		public static readonly string ImportLibrary =
			"(component " +
			"0 " +
			"\"Import\" " +
			"(name \"Import Library\")" +
			"" +
			"(implementation " +
			"(libName \"myLib\") " +
			"(fileName \"myFile\")" +
			") " +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// Library delete template whose implementation carries only libName myLib, the same value
		/// ImportLibrary writes.
		/// </summary>
		public static readonly string DeleteLibrary =
			"(component " +
			"0 " +
			"\"Delete\" " +
			"(name \"Delete Library\")" +
			"(implementation " +
			"(libName \"myLib\")" +
			")" +
			"(views " +
			"(icon) " +
			"(detail) " +
			"(active detail)" +
			")" +
			")";

		/// <summary>
		/// First template in the newline style: each piece ends in a newline and inner groups are
		/// tab-indented, so the value spans several lines and ends with a newline. Outputs Return
		/// and Log are both optional, and logfields lists name, pass and result.
		/// </summary>
		public static readonly string Sequencer =
			"(component\n" +
			"0\n" +
			"\"Sequencer\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"Return\")\n" +
			"	(tag \"Return\")\n" +
			"	(lock name constraints)\n" +
			"	(optional yes)\n" +
			")\n" +
			"(output 2\n" +
			"	(name \"Log\")\n" +
			"	(tag \"Log\")\n" +
			"	(lock name)\n" +
			"	(optional yes)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(logfields \"name\" \"pass\" \"result\")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Generator template in the newline style with one output, Func, and an empty
		/// implementation group. Its icon view names virtual.icn, shared with the pulse and noise
		/// templates that follow.
		/// </summary>
		public static readonly string VirtualFunctionGenerator =
			"(component\n" +
			"0\n" +
			"\"VFunctionGenerator\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"Func\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage virtual.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Pulse generator template whose output name, pulse WF, holds a space inside the quotes.
		/// Unlike VirtualFunctionGenerator, its output has no lock group.
		/// </summary>
		public static readonly string VirtualPulseGenerator =
			"(component\n" +
			"0\n" +
			"\"VPulseGenerator\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"pulse WF\")\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage virtual.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Noise generator template, identical to VirtualPulseGenerator except for the kind and the
		/// output name noise WF.
		/// </summary>
		public static readonly string VirtualNoiseGenerator =
			"(component\n" +
			"0\n" +
			"\"VNoiseGenerator\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"noise WF\")\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage virtual.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Fit template whose single input, Point List tagged InCoords, requires datatype Coord.
		/// Outputs 1 to 3 are Fitted Data, Coeffs and Goodness. The implementation writes two attr
		/// groups, fit LIN and order 2, and from the outputs on the pieces are indented with spaces
		/// rather than tabs.
		/// </summary>
		public static readonly string Regression =
			"(component\n" +
			"0\n" +
			"\"Regression\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Point List\")\n" +
			"	(tag \"InCoords\")\n" +
			"	(requires \n" +
			"		(datatype Coord)\n" +
			"	)\n" +
			"	(lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"   (name \"Fitted Data\")\n" +
			"   (tag \"OutCoords\")\n" +
			"   (lock name constraints)\n" +
			"  )\n" +
			"  (output 2\n" +
			"   (name \"Coeffs\")\n" +
			"   (tag \"Coeffs\")\n" +
			"   (lock name constraints)\n" +
			"  )\n" +
			"  (output 3\n" +
			"   (name \"Goodness\")\n" +
			"   (tag \"Goodness\")\n" +
			"   (lock name constraints)\n" +
			"  )\n" +
			"  )\n" +
			"\n" +
			"  (implementation\n" +
			"    (attr fit LIN)\n" +
			"    (attr order 2)\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (terminals on)\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Minimal counting template with input Data and output Count, without lock, tag or
		/// implementation groups.
		/// </summary>
		public static readonly string Counter =
			"(component\n" +
			"0\n" +
			"\"Counter\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"   (name \"Data\")\n" +
			")\n" +
			"  (output 1\n" +
			"    (name \"Count\")\n" +
			"  )\n" +
			"  )\n" +
			"\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Accumulator template whose input Data, tagged InData, requires shape Scalar. The output
		/// is also named Data but tagged accumData, so the two terminals share a name and differ by
		/// tag.
		/// </summary>
		public static readonly string Accumulator =
			"(component\n" +
			"0\n" +
			"\"Accumulator\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"   (name \"Data\")\n" +
			"   (tag \"InData\")\n" +
			"   (requires \n" +
			"    (shape Scalar)\n" +
			"   )\n" +
			"   (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"    (name \"Data\")\n" +
			"    (tag \"accumData\")\n" +
			"    (lock name constraints)\n" +
			"  )\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Timer template with inputs Time1 and Time2 and an output whose name is the text T2 - T1,
		/// tagged dTime. The icon view uses timer.icn, and both inputs lock name and constraints.
		/// </summary>
		public static readonly string Timer =
			"(component\n" +
			"0\n" +
			"\"Timer\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"   (name \"Time1\")\n" +
			"  (lock name constraints)\n" +
			")\n" +
			"(input 2\n" +
			"   (name \"Time2\")\n" +
			"  (lock name constraints)\n" +
			")\n" +
			"(output 1\n" +
			"   (name \"T2 - T1\")\n" +
			"   (tag \"dTime\")\n" +
			"  (lock name constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage timer.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Shift register template with input Data, output Current, and an optional second output
		/// named 1 Prev. The second output's inner lines carry wide space indentation, which is
		/// copied into the text as written.
		/// </summary>
		public static readonly string ShiftRegister =
			"(component\n" +
			"0\n" +
			"\"ShiftRegister\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Data\")\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Current\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			" (output 2\n" +
			"         (name \"1 Prev\")\n" +
			"         (lock name constraints)\n" +
			"         (optional yes)\n" +
			"         )\n" +
			"\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (terminals on)\n" +
			"    (active icon)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Demultiplexer template with input 1 Data and input 2 Addr, which requires datatype Int32
		/// and shape Scalar. Outputs Addr 0 and Addr 1 are optional. Input 2 starts on the same
		/// text line as the closing paren of input 1.
		/// </summary>
		public static readonly string Demultiplexer =
			"(component\n" +
			"0\n" +
			"\"DeMultiplexer\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Data\")\n" +
			"	(lock name constraints)\n" +
			") (input 2\n" +
			"          (name \"Addr\")\n" +
			"           (requires \n" +
			"            (datatype Int32)\n" +
			"            (shape Scalar)\n" +
			"           )\n" +
			"          (lock name constraints)\n" +
			"          )\n" +
			"(output 1\n" +
			"         (name \"Addr 0\")\n" +
			"         (lock name constraints)\n" +
			"         (optional yes)\n" +
			"         )\n" +
			" (output 2\n" +
			"         (name \"Addr 1\")\n" +
			"         (lock name constraints)\n" +
			"         (optional yes)\n" +
			"         )\n" +
			"\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (terminals on)\n" +
			"    (active icon)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Comparator template with inputs Ref Value and Test Value and three optional outputs,
		/// Passed, Failed and Failures, each with a type data group. The relation attr holds ==
		/// between escaped quotes. Each type line ends in a space and is followed by a blank line
		/// in the text.
		/// </summary>
		public static readonly string Comparator =
			"(component\n" +
			"0\n" +
			"\"Comparator\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Ref Value\")\n" +
			"	(tag \"RefValue\")\n" +
			")\n" +
			"\n" +
			"(input 2\n" +
			"	(name \"Test Value\")\n" +
			"	(tag \"TestValue\")\n" +
			"   )\n" +
			" (output 1\n" +
			" 	(type data) \n" +
			"\n" +
			"	(name \"Passed\")\n" +
			"	(tag \"Passed\")\n" +
			"	(lock name constraints)\n" +
			"	(optional yes)\n" +
			")\n" +
			" (output 2\n" +
			"	(type data) \n" +
			"\n" +
			"	(name \"Failed\")\n" +
			"	(tag \"Failed\")\n" +
			"	(lock name constraints)\n" +
			"	(optional yes)\n" +
			")\n" +
			"(output 3\n" +
			"	(type data) \n" +
			"\n" +
			"	(name \"Failures\")\n" +
			"	(tag \"Failures\")\n" +
			"	(lock name constraints)\n" +
			"	(optional yes)\n" +
			")\n" +
			")\n" +
			"\n" +
			"(implementation\n" +
			"(attr relation \"==\")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind HpibTransaction with no interface or implementation, only views, whose
		/// icon uses io.icn.
		/// </summary>
		public static readonly string InterfaceOperations =
			"(component\n" +
			"0\n" +
			"\"HpibTransaction\"\n" +
			"(views\n" +
			"(icon \n" +
			"(iconImage io.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind SerialPoll with a single output, status. Its closing parens carry
		/// leftover space indentation in the text, and the icon view uses io.icn.
		/// </summary>
		public static readonly string InstrumentEvent =
			"(component\n" +
			"0\n" +
			"\"SerialPoll\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"status\")\n" +
			"(lock name constraints)\n" +
			"               )\n" +
			"  )\n" +
			"   (views\n" +
			"     (icon\n" +
			"      (iconImage io.icn)\n" +
			"    )\n" +
			"   (detail)\n" +
			"   (terminals on)\n" +
			"   (active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind WaitSRQ whose single output is event. One line inside the output holds
		/// only a tab and a newline, which adds whitespace but no group.
		/// </summary>
		public static readonly string InterfaceEvent =
			"(component\n" +
			"0\n" +
			"\"WaitSRQ\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"event\")\n" +
			"	(lock name constraints)\n" +
			"	\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon \n" +
			"(iconImage io.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Views-only template of kind MultiDev. Its iconImage value io.icn is quoted here, while
		/// the other templates that use io.icn leave it bare.
		/// </summary>
		public static readonly string MultiInstrumentDirectIO =
			"(component\n" +
			"0\n" +
			"\"MultiDev\"\n" +
			"(views\n" +
			"(icon \n" +
			"(iconImage \"io.icn\")\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Monitor template of kind IOBusLogger whose detail view sets bufferSize 256.
		/// LoggingAlphaNumeric uses the same detail group.
		/// </summary>
		public static readonly string BusIOMonitor =
			"(component\n" +
			"0\n" +
			"\"IOBusLogger\"\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (bufferSize 256))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// File output template with an empty interface group and an iopath attr that appends to
		/// myFile. The doubled backslashes in C# leave single backslashes in the text, so fs holds
		/// the four characters \r\n and eol holds \015\012 as backslash and digits, not control
		/// characters.
		/// </summary>
		public static readonly string ToFile =
			"(component\n" +
			"0\n" +
			"\"ToFile\"\n" +
			"(interface\n" +
			"        )\n" +
			"(implementation\n" +
			"(attr iopath file append \"myFile\" (fs \"\\r\\n\")     (eol \"\\015\\012\")\n" +
			"   )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail) (terminals on) (active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Dataset output template whose input, named input and tagged inRecord, requires datatype
		/// Record. The iopath appends to myFile with fs holding a single space and eol holding the
		/// text \012.
		/// </summary>
		public static readonly string ToDataSet =
			"(component\n" +
			"0\n" +
			"\"ToDataSet\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"   (name \"input\")\n" +
			"   (tag \"inRecord\")\n" +
			"   (lock constraints)\n" +
			"   (requires \n" +
			"    (datatype Record)\n" +
			"   )\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(attr iopath file append \"myFile\" (fs \" \") (eol \"\\012\")\n" +
			"   )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		public static readonly string ToPrinter =
			"(component\n" +
			"0\n" +
			"\"ToPrinter\"\n" +
			"(interface\n" +
			"        )\n" +
			"(implementation\n" +
			"(attr iopath pipe write \"IOStream\" (fs \"\\n\")    /* instead of a space */  (eol \"\\012\")\n" +
			"   )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// String output template whose iopath writes to string with fs a space and eol \012. Its
		/// single output, result, locks name and constraints.
		/// </summary>
		public static readonly string ToString =
			"(component\n" +
			"0\n" +
			"\"ToString\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"result\")\n" +
			"	(lock name constraints)\n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(attr iopath string write \"string\" (fs \" \")    (eol \"\\012\")\n" +
			"   )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// File input template mirroring ToFile: the iopath reads myFile with the same
		/// backslash-escaped fs and eol text. The single output X is optional.
		/// </summary>
		public static readonly string FromFile =
			"(component\n" +
			"0\n" +
			"\"FromFile\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"   (name \"X\")\n" +
			"   (optional yes)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(attr iopath file read \"myFile\" (fs \"\\r\\n\")    (eol \"\\015\\012\")\n" +
			"  )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail) (terminals on) (active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Dataset input template that reads myFile with fs a space and eol \012; its output Rec is
		/// tagged records. One closing piece is indented differently in the source, which does not
		/// change the text, since only the literal content is joined.
		/// </summary>
		public static readonly string FromDataSet =
			"(component\n" +
			"0\n" +
			"\"FromDataSet\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"   (name \"Rec\")\n" +
			"   (tag \"records\")\n" +
			"   (lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(attr iopath file read \"myFile\" (fs \" \")     (eol \"\\012\")\n" +
			   ")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// String input template whose input AString requires datatype Text and whose output X is
		/// optional. The iopath reads string with a space separator, mirroring ToString.
		/// </summary>
		public static readonly string FromString =
			"(component\n" +
			"0\n" +
			"\"FromString\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"   (name \"AString\")\n" +
			"   (tag \"AString\")\n" +
			"   (requires \n" +
			"    (datatype Text)\n" +
			"   )\n" +
			"   (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"    (name \"X\")\n" +
			"    (optional yes)\n" +
			"  )\n" +
			")\n" +
			"(implementation\n" +
			"(attr iopath string read \"string\" (fs \" \")   (eol \"\\012\")\n" +
			"  )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail) (terminals on) (active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Socket template with no interface group. The iopath connect line carries host followed
		/// by 5001 as literal text, so pointing it elsewhere means editing that single piece.
		/// </summary>
		public static readonly string ToFromSocket =
			"(component\n" +
			"0\n" +
			"\"ToFromSocket\"\n" +
			"(name \"To/From Socket\")\n" +
			"(implementation\n" +
			"(attr iopath socket connect \"host\" 5001  (fs \" \") (eol \"\\012\")\n" +
			"   )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind DDE with no interface group. Its iopath dde group carries two quoted
		/// literals followed by fs and eol groups, all on one text line.
		/// </summary>
		public static readonly string ToFromDde =
			"(component\n" +
			"0\n" +
			"\"DDE\"\n" +
			"(name \"To/From DDE\")\n" +
			"(implementation\n" +
			"(attr iopath dde \"Excel\" \"Sheet1\"  (fs \" \") (eol \"\\012\")\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Program execution template with output Exit code. The implementation sets runStyle
		/// Normal, an empty quoted command and deathWait Yes. Two pieces close without a newline,
		/// so the text runs )(implementation and (deathWait "Yes"))(views on single lines.
		/// </summary>
		public static readonly string ExecuteProgram =
			"(component\n" +
			"0\n" +
			"\"PCExecProg\"\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"Exit code\")\n" +
			"	(lock name constraints)\n" +
			"\n" +
			")\n" +
			")" +
			"(implementation\n" +
			"(runStyle \"Normal\")\n" +
			"(command \"\")\n" +
			"(deathWait \"Yes\")" +
			")" +
			"(views\n" +
			"(icon\n" +
			"(iconImage c.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Views-only template of kind PrintScreen, with the icon as the active view.
		/// </summary>
		public static readonly string PrintScreen =
			"(component\n" +
			"0\n" +
			"\"PrintScreen\"\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// First of six templates of kind EnumConstant. Each has outputs Enum and Ordinal, values
		/// Item 1 to Item 3 paired with 0 to 2, and an initValue marked shared yes. This one is
		/// named Radio Buttons and sets detail format buttons.
		/// </summary>
		public static readonly string RadioButtons =
			"(component\n" +
			"0\n" +
			"\"EnumConstant\"\n" +
			"(name \"Radio Buttons\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Enum\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			"\n" +
			"(output 2\n" +
			"	(name \"Ordinal\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Enum\n" +
			"(name \"Enum\")\n" +
			"(values (\"Item 1\" 0) (\"Item 2\" 1) (\"Item 3\" 2))\n" +
			"(datum \"Item 1\")\n" +
			")\n" +
			"(initValue Enum \n" +
			"   (name \"Enum\") (shared yes) (datum \"Item 1\") \n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(format buttons)\n" +
			")\n" +
			"\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Enumeration template with the same data as RadioButtons, but format cyclic and name
		/// Cyclic Button. Its implementation lines carry extra leading spaces in the text.
		/// </summary>
		public static readonly string CyclicButton =
			"(component\n" +
			"0\n" +
			"\"EnumConstant\"\n" +
			"(name \"Cyclic Button\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Enum\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			"\n" +
			"(output 2\n" +
			"	(name \"Ordinal\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (value Enum\n" +
			"  (name \"Enum\")\n" +
			"  (values (\"Item 1\" 0) (\"Item 2\" 1) (\"Item 3\" 2))\n" +
			"  (datum \"Item 1\")\n" +
			" )\n" +
			"(initValue Enum \n" +
			"     (name \"Enum\") (shared yes) (datum \"Item 1\") \n" +
			" )\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(format cyclic)\n" +
			")\n" +
			"\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Enumeration template named List whose detail view sets format scrollList. Apart from the
		/// name and format, every piece matches RadioButtons.
		/// </summary>
		public static readonly string List =
			"(component\n" +
			"0\n" +
			"\"EnumConstant\"\n" +
			"(name \"List\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Enum\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			"\n" +
			"(output 2\n" +
			"	(name \"Ordinal\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Enum\n" +
			"(name \"Enum\")\n" +
			"(values (\"Item 1\" 0) (\"Item 2\" 1) (\"Item 3\" 2))\n" +
			"(datum \"Item 1\")\n" +
			")\n" +
			"(initValue Enum \n" +
			"        (name \"Enum\") (shared yes) (datum \"Item 1\") \n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(format scrollList)\n" +
			")\n" +
			"\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Enumeration template named Drop-Down List with format dropDown. The values list and
		/// initial datum Item 1 match the other enumeration templates.
		/// </summary>
		public static readonly string DropDownList =
			"(component\n" +
			"0\n" +
			"\"EnumConstant\"\n" +
			"(name \"Drop-Down List\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Enum\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			"\n" +
			"(output 2\n" +
			"	(name \"Ordinal\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Enum\n" +
			"(name \"Enum\")\n" +
			"(values (\"Item 1\" 0) (\"Item 2\" 1) (\"Item 3\" 2))\n" +
			"(datum \"Item 1\")\n" +
			")\n" +
			"(initValue Enum \n" +
			"        (name \"Enum\") (shared yes) (datum \"Item 1\") \n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(format dropDown)\n" +
			")\n" +
			"\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Enumeration template named Pop-Up List whose format group is written as list. The field
		/// name, the quoted name and the format text differ, so search by format text when editing.
		/// </summary>
		public static readonly string PopupList =
			"(component\n" +
			"0\n" +
			"\"EnumConstant\"\n" +
			"(name \"Pop-Up List\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Enum\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			"\n" +
			"(output 2\n" +
			"	(name \"Ordinal\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Enum\n" +
			"(name \"Enum\")\n" +
			"(values (\"Item 1\" 0) (\"Item 2\" 1) (\"Item 3\" 2))\n" +
			"(datum \"Item 1\")\n" +
			")\n" +
			"(initValue Enum \n" +
			"        (name \"Enum\") (shared yes) (datum \"Item 1\") \n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(format list)\n" +
			")\n" +
			"\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Last of the six enumeration templates, named Slider List with format slider. Changing
		/// the item set means editing the values group and the datum in both the value and
		/// initValue groups.
		/// </summary>
		public static readonly string SliderList =
			"(component\n" +
			"0\n" +
			"\"EnumConstant\"\n" +
			"(name \"Slider List\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Enum\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			"\n" +
			"(output 2\n" +
			"	(name \"Ordinal\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Enum\n" +
			"(name \"Enum\")\n" +
			"(values (\"Item 1\" 0) (\"Item 2\" 1) (\"Item 3\" 2))\n" +
			"(datum \"Item 1\")\n" +
			")\n" +
			"(initValue Enum \n" +
			"        (name \"Enum\") (shared yes) (datum \"Item 1\") \n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(format slider)\n" +
			")\n" +
			"\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// First of eight templates of kind Toggle25. Each has output Toggle, an Int32 value with
		/// values range 0 1 and datum 0, scaled off and title off. This one is named Button with
		/// format button.
		/// </summary>
		public static readonly string ToggleButton =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"Button\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format button)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Toggle template named Check Box. Its format group holds the two words check box
		/// separated by a space.
		/// </summary>
		public static readonly string CheckBox =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"Check Box\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format check box)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Toggle template named V. Paddle with format vpaddle. Its lock piece ends in a space
		/// instead of a newline, so the text reads (lock name constraints) ) on one line.
		/// </summary>
		public static readonly string VerticalPaddle =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"V. Paddle\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints) "+
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format vpaddle)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Toggle template named H. Paddle with format hpaddle. Its pieces otherwise match
		/// ToggleButton, including the trailing spaces after the lock group.
		/// </summary>
		public static readonly string HorizontalPaddle =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"H. Paddle\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format hpaddle)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Toggle template named V. Rocker with format vrocker, the same value range 0 1 and
		/// initial datum 0 as the other toggles.
		/// </summary>
		public static readonly string VerticalRocker =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"V. Rocker\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format vrocker)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Toggle template named H. Rocker with format hrocker. The value and initValue groups both
		/// write datum 0, so changing the default means editing both.
		/// </summary>
		public static readonly string HorizontalRocker =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"H. Rocker\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format hrocker)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Toggle template named V. Slide with format vslide, matching the other toggle templates
		/// in every other group.
		/// </summary>
		public static readonly string VerticalSlide =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"V. Slide\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format vslide)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Last toggle template, named H. Slide with format hslide. A change to the shared toggle
		/// layout must be copied into all eight Toggle25 templates.
		/// </summary>
		public static readonly string HorizontalSlide =
			"(component\n" +
			"0\n" +
			"\"Toggle25\"\n" +
			"(name \"H. Slide\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Toggle\")\n" +
			"(lock name constraints)      \n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32 \n" +
			"(values range 0 1) \n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"(datum 0))\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail\n" +
			"(scaled off)\n" +
			"(format hslide)\n" +
			")\n" +
			"\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Input dialog template of kind InputDlg. Its properties set a prompt, an empty
		/// initialValue, the constraint strLen(value)&gt;0 and an error message. Outputs Value and
		/// Cancel are marked optional no. The implementation lines are indented differently in the
		/// source but are joined unchanged.
		/// </summary>
		public static readonly string TextInputDialog =
			"(component\n" +
			"0\n" +
			"\"InputDlg\"\n" +
			"(properties \n" +
			"	(name \"Text Input\")\n" +
			"	(prompt \"Enter Text:\")\n" +
			"	(initialValue \"\")\n" +
			"	(valueConstraint \"strLen(value)>0\")\n" +
			"	(vErrorMessage \"You must enter text.\")\n" +
			")\n" +
			"(interface\n" +
			"(output 1\n" +
			" (name \"Value\")\n" +
			" (lock name)\n" +
			" (lock constraints)\n" +
			" (optional no)\n" +
			")\n" +
			"(output 2\n" +
			" (name \"Cancel\")\n" +
			" (lock name)\n" +
			" (lock constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			 "(inputType text)\n" +
			 ")\n" +
			"(views\n" +
			 "(icon)\n" +
			 "(detail)\n" +
			 "(terminals on)\n" +
			 "(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Integer input dialog in which initialValue 5 appears in both properties and
		/// implementation. The constraint 0&lt;=value AND value&lt;=10 matches the range in the
		/// error text, and the default passes: 0&lt;=5 and 5&lt;=10. The implementation also holds
		/// a popupTitle group.
		/// </summary>
		public static readonly string Int32InputDialog =
			"(component\n" +
			"0\n" +
			"\"InputDlg\"\n" +
			"(properties \n" +
			"	(name \"Int32 Input\")\n" +
			"	(prompt \"Enter Integer Value:\")\n" +
			"	(initialValue \"5\")\n" +
			"	(valueConstraint \"0<=value AND value<=10\")\n" +
			"	(vErrorMessage \"You must enter an Int32 between 0 and 10.\")\n" +
			")\n" +
			"(interface \n" +
			"(output 1\n" +
			" (name \"Value\")\n" +
			" (lock name constraints)\n" +
			" (optional no)\n" +
			")\n" +
			"(output 2\n" +
			" (name \"Cancel\")\n" +
			" (lock name constraints)\n" +
			" (optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			 "(inputType integer)\n" +
			 "(initialValue \"5\")\n" +
			 "( component popupTitle \"Int32 Input\")\n" +			 
			 ")\n" +
			"(views\n" +
			 "(icon)\n" +
			 "(detail)\n" +
			 "(terminals on)\n" +
			 "(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Real input dialog matching Int32InputDialog except for inputType real, the prompt, the
		/// error message and the title text. The default 5 and the range 0 to 10 are the same.
		/// </summary>
		public static readonly string Real64InputDialog =
			"(component\n" +
			"0\n" +
			"\"InputDlg\"\n" +
			"(properties \n" +
			"	(name \"Real64 Input\")\n" +
			"	(prompt \"Enter Real Value:\")\n" +
			"	(initialValue \"5\")\n" +
			"	(valueConstraint \"0<=value AND value<=10\")\n" +
			"	(vErrorMessage \"You must enter a Real64 number between 0 and 10.\")\n" +
			")\n" +
			"(interface \n" +
			"(output 1\n" +
			" (name \"Value\")\n" +
			" (lock name constraints)\n" +
			" (optional no)\n" +
			")\n" +
			"(output 2\n" +
			" (name \"Cancel\")\n" +
			" (lock name constraints)\n" +
			" (optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			 "(inputType real)\n" +
			 "(initialValue \"5\")\n" +
			 "( component popupTitle \"Real64 Input\")\n" +			 
			 ")\n" +
			"(views\n" +
			 "(icon)\n" +
			 "(detail)\n" +
			 "(terminals on)\n" +
			 "(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Message box template with outputs OK and Cancel. Its implementation group holds only two
		/// empty literal pieces, so the text reads (implementation followed by a newline and its
		/// closing paren, with nothing inside.
		/// </summary>
		public static readonly string MessageBoxDialog =
			"(component\n" +
			"0\n" +
			"\"MessageBox\"\n" +
			"(name \"Message Box\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"OK\")\n" +
			"(lock name)\n" +
			"(lock constraints)\n" +
			"(optional no)\n" +
			")\n" +
			"(output 2\n" +
			"(name \"Cancel\")\n" +
			" (lock name)\n" +
			"(lock constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"" +
			"" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// List box dialog with outputs Text, Index and Cancel. The itemList holds a
		/// one-dimensional array whose size 3 matches the three bracketed entries, plus
		/// defaultValue Item 1. The last implementation piece has no newline, so (views begins on
		/// the same text line.
		/// </summary>
		public static readonly string ListBoxDialog =
			"(component\n" +
			"0\n" +
			"\"DListBox\"\n" +
			"(name \"List Box\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Text\")\n" +
			"(lock name)\n" +
			"(lock constraints)\n" +
			"(optional no)\n" +
			")\n" +
			"(output 2\n" +
			"(name \"Index\")\n" +
			"(lock name)\n" +
			"(lock constraints)\n" +
			"(optional no)\n" +
			")\n" +
			"(output 3\n" +
			"(name \"Cancel\")\n" +
			"(lock name)\n" +
			"(lock constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(itemList (numDims 1)\n" +
			"	(size 3)\n" +
			"	(data [ \"Item 1\" \"Item 2\" \"Item 3\" ])) (defaultValue \"Item 1\"))" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// File selection dialog with outputs File Name and Cancel, both optional no, and an empty
		/// implementation group.
		/// </summary>
		public static readonly string FileNameSelectionDialog =
			"(component\n" +
			"0\n" +
			"\"FileSelect\"\n" +
			"(name \"File Name Selection\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"   (name \"File Name\")\n" +
			"   (lock name)\n" +
			"   (lock constraints)\n" +
			"   (optional no)\n" +
			")\n" +
			"(output 2\n" +
			"   (name \"Cancel\")\n" +
			"   (lock name)\n" +
			"   (lock constraints)\n" +
			"   (optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Integer slider over values range 0 100 with detents 1 and datum 0 in both value and
		/// initValue. The detail view adds extratics.
		/// </summary>
		public static readonly string Int32Slider =
			"(component\n" +
			"0\n" +
			"\"Slider\"\n" +
			"(name \"Int32 Slider\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Int32\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"  (implementation\n" +
			"    (value Int32\n" +
			"      (values range 0 100)\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"    (detents 1)\n" +
			"    (initValue Int32\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail (extratics))\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Real slider whose value type is written Real, over range 0 1 with detents 0.001 and
		/// datum 0. Its views match Int32Slider, including extratics.
		/// </summary>
		public static readonly string Real64Slider =
			"(component\n" +
			"0\n" +
			"\"Slider\"\n" +
			"(name \"Real64 Slider\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Real64\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"  (implementation\n" +
			"    (value Real\n" +
			"      (values range 0 1)\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"    (detents 0.001)\n" +
			"    (initValue Real\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail (extratics))\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";


		/// <summary>
		/// Integer knob with the same value, range 0 100 and detents 1 as Int32Slider, but a plain
		/// detail view without extratics.
		/// </summary>
		public static readonly string Int32Knob =
			"(component\n" +
			"0\n" +
			"\"Knob\"\n" +
			"(name \"Int32 Knob\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Int32\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"  (implementation\n" +
			"        (value Int32\n" +
			"      (values range 0 100)\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"    (detents 1)\n" +
			"    (initValue Int32\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Real knob with range 0 1 and detents 0.001, matching Real64Slider except for the kind
		/// and the plain detail view.
		/// </summary>
		public static readonly string Real64Knob =
			"(component\n" +
			"0\n" +
			"\"Knob\"\n" +
			"(name \"Real64 Knob\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Real64\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"  (implementation\n" +
			" (value Real\n" +
			"      (values range 0 1)\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"    (detents 0.001)\n" +
			"    (initValue Real\n" +
			"      (datum 0)\n" +
			"    )\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail)\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Text constant of kind LiteralConstant. Both the datum and the initValue datum are
		/// escaped empty quoted strings.
		/// </summary>
		public static readonly string TextConstant =
			"(component\n" +
			"0\n" +
			"\"LiteralConstant\"\n" +
			"(name \"Text\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"	(name \"Text\")\n" +
			"   (lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Text\n" +
			"	(datum \"\")\n" +
			")\n" +
			"(initValue Text \n" +
			"      	(datum \"\")\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Text array constant whose value holds numDims 1, size 4 and four quoted entries. The
		/// size group and the entry count agree at four; adding an entry without updating size puts
		/// them out of step. The initValue stays an empty string.
		/// </summary>
		public static readonly string TextArrayConstant =
			"(component\n" +
			"0\n" +
			"\"LiteralConstant\"\n" +
			"(name \"Text Array\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"   (name \"Text\")\n" +
			"   (lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Text\n" +
			"	(numDims 1)\n" +
			"	(size 4)\n" +
			"	(data  [ \"blue\" \"red\" \"orange\" \"yellow\" ])\n" +
			")\n" +
			"(initValue Text \n" +
			"      	(datum \"\")\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Boolean constant of kind Constant, with datum false in both value and initValue.
		/// </summary>
		public static readonly string BooleanConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Boolean\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Boolean\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Boolean\n" +
			"(datum false)\n" +
			")\n" +
			"(initValue Boolean \n" +
			"      	(datum false)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// UInt8 constant with datum 0 and detail showFormat int. The following integer constants
		/// share this layout and change only the type words and names.
		/// </summary>
		public static readonly string UInt8Constant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"UInt8\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"UInt8\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value UInt8\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue UInt8 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// UInt16 constant; the type appears in the name, the output name, the value group and the
		/// initValue group, so changing it means editing four literals.
		/// </summary>
		public static readonly string UInt16Constant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"UInt16\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"UInt16\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value UInt16\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue UInt16 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Int16 constant with datum 0 and showFormat int, in the same layout as UInt8Constant.
		/// </summary>
		public static readonly string Int16Constant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Int16\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Int16\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int16\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int16 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Int32 constant with datum 0 and showFormat int. Int32ArrayConstant below uses the same
		/// output name, Int32.
		/// </summary>
		public static readonly string Int32Constant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Int32\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Int32\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int32 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Int32 array constant with numDims 1, size 4 and data [ 1 2 3 5 ]; the size matches the
		/// four listed values. The initValue is a scalar datum 0, not an array.
		/// </summary>
		public static readonly string Int32ArrayConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Int32 Array\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"   (name \"Int32\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int32\n" +
			"	(numDims 1)\n" +
			"	(size 4)\n" +
			"	(data  [ 1 2 3 5 ])\n" +
			")\n" +
			"(initValue Int32 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Int64 constant with datum 0 and showFormat int, in the same layout as the other integer
		/// constants.
		/// </summary>
		public static readonly string Int64Constant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Int64\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Int64\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int64\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Int64 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Int64 array with numDims 1, size 4 and the same four data values as Int32ArrayConstant.
		/// Its output line has no indentation, unlike the Int32 array.
		/// </summary>
		public static readonly string Int64ArrayConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Int64 Array\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Int64\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Int64\n" +
			"	(numDims 1)\n" +
			"	(size 4)\n" +
			"	(data  [ 1 2 3 5 ])\n" +
			")\n" +
			"(initValue Int64 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat int))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Real32 constant with datum 0; its detail view uses showFormat real instead of int.
		/// </summary>
		public static readonly string Real32Constant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Real32\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Real32\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Real32\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Real32 \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat real))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
		/// <summary>
		/// The field is named Real64, but the value and initValue groups write the type as Real, as
		/// do the other Real64 templates here.
		/// </summary>
		public static readonly string Real64Constant = 
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Real64\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Real64\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Real\n" +
			"(datum 0)\n" +
			")\n" +
			"(initValue Real \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat real))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Real64 array with size 4 and data including an exponent entry, 2.4E18, and a negative
		/// entry. The initValue remains scalar datum 0.
		/// </summary>
		public static readonly string Real64ArrayConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Real64 Array\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Real64\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Real\n" +
			"	(numDims 1)\n" +
			"	(size 4)\n" +
			"	(data  [ 10.45 1.23 -9.85 2.4E18 ])\n" +
			")\n" +
			"(initValue Real \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat real))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Coord constant with numCoordDims 2 and datum ( 0 , 0 ). The initValue writes ( 0, 0 )
		/// with different spacing inside the parens.
		/// </summary>
		public static readonly string CoordConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Coord\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Coord\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Coord\n" +
			"(numCoordDims 2)\n" +
			"(datum ( 0 , 0 ))\n" +
			")\n" +
			"(initValue Coord \n" +
			"      	(datum ( 0, 0 ))\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat real))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Complex constant whose value and initValue datum both read ( 0 , 0 ).
		/// </summary>
		public static readonly string ComplexConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Complex\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Complex\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Complex\n" +
			"(datum ( 0 , 0 ))\n" +
			")\n" +
			"(initValue Complex \n" +
			"      	(datum ( 0 , 0 ))\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat real))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		public static readonly string PComplexConstant =
			"(component\n" +
			"0\n" +
			"\"Constant\"\n" +
			"(name \"Pcomplex\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"PComplex\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value PComplex\n" +
			"(datum ( 0 , @0 ))\n" +
			")\n" +
			"(initValue PComplex \n" +
			"      	(datum ( 0 , @0 ))\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (showFormat real))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Date and time constant of kind TimeStampConstant. The value is a Real computed from the
		/// quoted expression now( ), while the initValue is a plain datum 0.
		/// </summary>
		public static readonly string DateTimeConstant =
			"(component\n" +
			"0\n" +
			"\"TimeStampConstant\"\n" +
			"(name \"Date/Time\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Date/Time\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Real\n" +
			"(expr \"now( )\")\n" +
			")\n" +
			"(initValue Real \n" +
			"      	(datum 0)\n" +
			"		)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Record constant whose schema declares numFields 2, with field A of type CString and
		/// field B of type Real. The data record supplies Text field for A and 1.25 for B. Adding a
		/// field means updating numFields, the schema and the data together.
		/// </summary>
		public static readonly string RecordConstant =
			"(component\n" +
			"0\n" +
			"\"RecConst\"\n" +
			"(name \"Record\")\n" +
			"(interface\n" +
			"(output 1\n" +
			"(name \"Record\")\n" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(value Record\n" +
			"(schema (numFields 2)\n" +
			"	(fieldName \"A\"\n" +
			"		(type CString)\n" +
			"		(name Text)\n" +
			"	)\n" +
			"	(fieldName \"B\"\n" +
			"		(type Real)\n" +
			"		(name Real)\n" +
			"	)\n" +
			")\n" +
			"(data (record 0\n" +
			"	(\"A\" \"Text field\")\n" +
			"	(\"B\" 1.25)\n" +
			")\n" +
			")\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToGlobal with input Data, tagged Data, and an empty implementation. The
		/// interface pieces use the space-separated single-line style inside an otherwise
		/// newline-style template. The blank source line between pieces does not reach the text.
		/// </summary>
		public static readonly string SetVariable =
			"(component\n" +
			"0\n" +
			"\"ToGlobal\"\n" +

			"(interface " +
			"(input 1 " +
			"(name \"Data\")" +
			"(tag \"Data\") " +
			"(lock name)" +
			")" +
			")\n" +
			"(implementation\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind FromGlobal with output Data tagged Data, mirroring SetVariable but
		/// without an implementation group.
		/// </summary>
		public static readonly string GetVariable =
			"(component\n" +
			"0\n" +
			"\"FromGlobal\"\n" +
			"(interface " +
			"(output 1 " +
			"(name \"Data\")" +
			"(tag \"Data\") " +
			"(lock name constraints)" +
			")" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Views-only template of kind DelGlobal, with the detail view active.
		/// </summary>
		public static readonly string DeleteVariable =
			"(component\n" +
			"0\n" +
			"\"DelGlobal\"\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind DeclVar whose implementation holds value Real datum 0 and a noname flag
		/// on one text line.
		/// </summary>
		public static readonly string DeclareVariable =
			"(component\n" +
			"0\n" +
			"\"DeclVar\"\n" +
			"(implementation\n" +
			"(value Real (datum 0)) (noname)\n" +
			" )\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToCoordinate with inputs X Data and Y Data, tagged X and Y, each
		/// requiring datatype Real, and output Coord. The icon view uses build.icn, shared by the
		/// build templates that follow.
		/// </summary>
		public static readonly string BuildCoord =
			"(component\n" +
			"0\n" +
			"\"ToCoordinate\"\n" +
			"(interface (input 1 (name \"X Data\")(tag \"X\")" +
			"(requires (datatype Real)) (lock constraints)\n" +
			")\n" +
			"(input 2 (name \"Y Data\")(tag \"Y\")" +
			"(requires (datatype Real)) (lock constraints)\n" +
			")\n" +
			"(output 1 (name \"Coord\") (tag \"Coord\") (lock constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToComplex with inputs Real64 and Imag, each requiring datatype Real,
		/// and output Complex. Unlike BuildCoord, its terminals have no tags.
		/// </summary>
		public static readonly string BuildComplex =
			"(component\n" +
			"0\n" +
			"\"ToComplex\"\n" +
			"(interface (input 1 (name \"Real64\")\n" +
			"(requires (datatype Real)) (lock name constraints)\n" +
			")\n" +
			"(input 2 (name \"Imag\")\n" +
			"(requires (datatype Real)) (lock name constraints)\n" +
			")\n" +
			"(output 1 (name \"Complex\") (lock name constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToPComplex with inputs Mag and Phase, each requiring datatype Real, and
		/// output PComplex.
		/// </summary>
		public static readonly string BuildPComplex =
			"(component\n" +
			"0\n" +
			"\"ToPComplex\"\n" +
			"(interface (input 1 (name \"Mag\")\n" +
			"(requires (datatype Real)) (lock name constraints)\n" +
			")\n" +
			"(input 2 (name \"Phase\")\n" +
			"(requires (datatype Real)) (lock name constraints)\n" +
			")\n" +
			"(output 1 (name \"PComplex\") (lock name constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToWaveform with one input, Array tagged Array, requiring datatype Real,
		/// and output Waveform tagged Wf. The blank source line between pieces adds nothing to the
		/// text.
		/// </summary>
		public static readonly string BuildWaveform =
			"(component\n" +
			"0\n" +
			"\"ToWaveform\"\n" +
			"(interface (input 1 (name \"Array\")(tag \"Array\") "+
			"(requires (datatype Real)) (lock name constraints)\n" +
			")\n" +
			
			"(output 1 (name \"Waveform\")(tag \"Wf\")" +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ArbWaveformGenerator with input Points, tagged InCoords, whose requires
		/// group lists datatype Coord and numFields 2. The output Arb WF is tagged arbWF.
		/// </summary>
		public static readonly string BuildArbWaveform =
			"(component\n" +
			"0\n" +
			"\"ArbWaveformGenerator\"\n" +
			"(interface (input 1 (name \"Points\") (tag \"InCoords\") " +
			"(locks constraints) (requires (datatype Coord) (numFields 2))" +
			")\n"+
			" (output 1 (name \"Arb WF\") (tag \"arbWF\") " +
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToSpectrum whose input requires datatype PComplex and whose output is
		/// Spectrum. The implementation sets freqMode Start/Stop Freq with start 0 and stop 1000
		/// and xMapping Linear.
		/// </summary>
		public static readonly string BuildSpectrum =
			"(component\n" +
			"0\n" +
			"\"ToSpectrum\"\n" +
			"(interface (input 1 (name \"Array\")(tag \"Array\") "+
			"(requires (datatype PComplex)) (lock name constraints)\n" +
			")\n" +
			"(output 1 (name \"Spectrum\") (tag \"Spectrum\") "+
			"(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"	(freqMode \"Start/Stop Freq\")\n" +
			"	(start 0)\n" +
			"	(stop 1000)\n" +
			"	(xMapping Linear)\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ToRecord with optional inputs A and B and output Record. Unlike the
		/// other build templates, its detail view is the active one.
		/// </summary>
		public static readonly string BuildRecord =
			"(component\n" +
			"0\n" +
			"\"ToRecord\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"   (name \"A\")\n" +
			"   (optional yes)\n" +
			")\n" +
			"(input 2\n" +
			"   (name \"B\")\n" +
			"  (optional yes)\n" +
			"\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Record\")\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind FromCoordinate whose input requires datatype Coord, with outputs X Data
		/// and Y Data. Only output 2 is marked optional. The icon uses unbuild.icn, shared by the
		/// unbuild templates that follow.
		/// </summary>
		public static readonly string UnbuildCoord =
			"(component\n" +
			"0\n" +
			"\"FromCoordinate\"\n" +
			"(interface\n" +
			"(input 1 (name \"Coord Data\") "+
			"(requires (datatype Coord)) (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"   (name \"X Data\")\n" +
			"   (lock name)\n" +
			"  )\n" +
			"  (output 2\n" +
			"   (name \"Y Data\")\n" +
			"   (lock name)\n" +
			"  (optional yes)\n" +
			"  )\n" +
			"  )\n" +
			"(views\n" +
			" (icon (iconImage unbuild.icn)\n" +
			" )\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active icon)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Template of kind FromComplex whose input requires datatype Complex, with outputs Real64
		/// and Imag. It mirrors BuildComplex's terminal names in reverse.
		/// </summary>
		public static readonly string UnbuildComplex =
			"(component\n" +
			"0\n" +
			"\"FromComplex\"\n" +
			"(interface\n" +
			"(input 1 (name \"Complex\") "+
			"(requires (datatype Complex)) (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"   (name \"Real64\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  (output 2\n" +
			"   (name \"Imag\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  )\n" +
			"(views\n" +
			" (icon (iconImage unbuild.icn)\n" +
			" )\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active icon)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Template of kind FromPComplex whose input requires datatype PComplex, with outputs Mag
		/// and Phase, mirroring BuildPComplex.
		/// </summary>
		public static readonly string UnbuildPComplex =
			"(component\n" +
			"0\n" +
			"\"FromPComplex\"\n" +
			"(interface\n" +
			"(input 1 (name \"PComplex\") "+
			"(requires (datatype PComplex)) (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"   (name \"Mag\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  (output 2\n" +
			"   (name \"Phase\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  )\n" +
			"(views\n" +
			" (icon (iconImage unbuild.icn)\n" +
			" )\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active icon)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Template of kind FromWaveform whose input requires datatype Waveform, with outputs
		/// Real64 Ary and Time Span.
		/// </summary>
		public static readonly string UnbuildWaveform =
			"(component\n" +
			"0\n" +
			"\"FromWaveform\"\n" +
			"(interface\n" +
			"(input 1 (name \"Wf Data\") "+
			"(requires (datatype Waveform)) (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"   (name \"Real64 Ary\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  (output 2\n" +
			"   (name \"Time Span\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  )\n" +
			"(views\n" +
			" (icon (iconImage unbuild.icn)\n" +
			" )\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active icon)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Template of kind FromSpectrum whose input, tagged Spec Data, requires datatype Spectrum.
		/// Its outputs are Pcx Ary, Start and Stop, and its freqMode Start/Stop Freq matches the
		/// one in BuildSpectrum.
		/// </summary>
		public static readonly string UnbuildSpectrum =
			"(component\n" +
			"0\n" +
			"\"FromSpectrum\"\n" +
			"(interface\n" +
			"(input 1 (name \"Spec Data\") (tag \"Spec Data\")" +
			"(requires (datatype Spectrum)) (lock constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"   (name \"Pcx Ary\")\n" +
			"   (tag \"Pcx Ary\")\n" +
			"	(lock constraints)\n" +
			"  )\n" +
			"  (output 2\n" +
			"   (name \"Start\")\n" +
			"   (tag \"Start\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  (output 3\n" +
			"   (name \"Stop\")\n" +
			"   (tag \"Stop\")\n" +
			"	(lock name constraints)\n" +
			"  )\n" +
			"  )\n" +
			"(implementation\n" +
			"	(freqMode \"Start/Stop Freq\")\n" +
			")\n" +
			"(views\n" +
			" (icon (iconImage unbuild.icn)\n" +
			" )\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active icon)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Template of kind FromRecord whose input requires datatype Record. Its optional outputs
		/// are Name List, Type List, A and B, where A and B match the field names in RecordConstant
		/// and the inputs of BuildRecord.
		/// </summary>
		public static readonly string UnbuildRecord =
			"(component\n" +
			"0\n" +
			"\"FromRecord\"\n" +
			"(interface\n" +
			"(input 1 (name \"Record Data\") "+
			"(requires (datatype Record)) (lock name constraints)\n" +
			")\n" +
			"  (output 1\n" +
			"	(name \"Name List\")\n" +
			"	(tag \"Name List\")\n" +
			"	(lock name constraints)\n" +
			"	(optional yes)\n" +
			"  )\n" +
			"  (output 2\n" +
			"	(name \"Type List\")\n" +
			"	(tag \"Type List\")\n" +
			"	(lock name constraints)\n" +
			"	(optional yes)\n" +
			"  )\n" +
			"  (output 3\n" +
			"	(name \"A\")\n" +
			"	(tag \"A\")\n" +
			"	(lock constraints)\n" +
			"	(optional yes)\n" +
			"  )\n" +
			"  (output 4\n" +
			"	(name \"B\")\n" +
			"	(tag \"B\")\n" +
			"	(lock constraints)\n" +
			"  	(optional yes)\n" +
			"  )\n" +
			"  )\n" +
			"(views\n" +
			" (icon (iconImage unbuild.icn)\n" +
			" )\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active icon)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// First of eleven array templates of kind AllocateArray, each with output Array tagged
		/// Array and numDims 1. This Text version has no initEnum group.
		/// </summary>
		public static readonly string AllocateTextArray =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Text\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Text)\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Boolean array template with initEnum Lin Ramp from 0 thru 1. The from and thru groups
		/// carry spaces inside their parentheses, as in ( from 0 ).
		/// </summary>
		public static readonly string AllocateBooleanArray =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Boolean\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Boolean)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 0 )\n" +
			"( thru 1 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// UInt8 array template with initEnum Lin Ramp from 1 thru 10. The numeric array templates
		/// from here to AllocateReal64Array share this range.
		/// </summary>
		public static readonly string AllocateUInt8Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc UInt8\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type UInt8)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// UInt16 array template, identical to AllocateUInt8Array except for the name and type
		/// words.
		/// </summary>
		public static readonly string AllocateUInt16Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc UInt16\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type UInt16)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Int16 array template with Lin Ramp from 1 thru 10 and numDims 1.
		/// </summary>
		public static readonly string AllocateInt16Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Int16\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Int16)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Int32 array template; only the name Alloc Int32 and the type group separate it from the
		/// other numeric array templates.
		/// </summary>
		public static readonly string AllocateInt32Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Int32\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Int32)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Int64 array template with the shared Lin Ramp range from 1 thru 10.
		/// </summary>
		public static readonly string AllocateInt64Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Int64\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Int64)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Real32 array template with the same initEnum, from and thru groups as the integer
		/// arrays.
		/// </summary>
		public static readonly string AllocateReal32Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Real32\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Real32)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Real64 array template whose type group is written Real, matching how the Real64
		/// constants name the type.
		/// </summary>
		public static readonly string AllocateReal64Array =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Real64\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Real)\n" +
			" (initEnum \"Lin Ramp\")\n" +
			"( from 1 )\n" +
			"( thru 10 )\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Coord array template with only numDims 1 and type Coord, with no initEnum or range
		/// groups.
		/// </summary>
		public static readonly string AllocateCoordArray =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Coord\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Coord)\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Complex array template, built like AllocateCoordArray with type Complex and no ramp
		/// groups.
		/// </summary>
		public static readonly string AllocateComplexArray =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc Complex\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type Complex)\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// PComplex array template with numDims 1 and type PComplex, the last of the AllocateArray
		/// templates.
		/// </summary>
		public static readonly string AllocatePComplexArray =
			"(component\n" +
			"0\n" +
			"\"AllocateArray\"\n" +
			"(name \"Alloc PComplex\")\n" +
			"(interface\n" +
			"(output 1\n" +
			" 	(name \"Array\")\n" +
			" 	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			" (numDims 1)\n" +
			" (type PComplex)\n" +
			")\n" +
			"(views\n" +
			" (icon)\n" +
			" (detail)\n" +
			"(terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Formula template named a[2]=b, with inputs a and b and output a, whose expr group holds
		/// 1 and the quoted a[2]=b. Unlike the others, the value starts with a newline and has
		/// spaces before several newlines, so its first character is not an opening paren.
		/// </summary>
		public static readonly string ArraySetValues =
			"\n(component \n " +
			"0\n " +
			"\"Formula\"" +
			" (name \"a[2]=b\") \n" +
			"(interface \n" +
			"(input " +
			"1 \n" +
			"  (name \"a\") \n" +
			"  (optional yes) \n" +
			") \n \n" +
			"(input " +
			"1 \n" +
			"(name \"b\") \n" +
			"  (optional yes) \n" +
			") \n" +
			"(output " +
			"1 \n" +
			"  (name \"a\") \n" +
			"  (optional yes) \n" +
			")) \n" +
			"\n" +
			"(implementation \n" +
			"(expr " +
			"1 \n" +
			"	\"" + "a[2]=b" + "\"\n" +
			"))\n" +
			" \n" +
			"(views \n" +
			"  (icon)\n" +
			" (detail) \n" +
			"  (terminals on) \n" +
			" (active detail)))\n";
		
		/// <summary>
		/// Template of kind FromArray with input Ary and outputs SubAry tagged Result, Type,
		/// NumDims, DimSizes and TotSize. The implementation expr holds 1 and the quoted Ary, which
		/// names the input terminal.
		/// </summary>
		public static readonly string ArrayGetValues =
			"(component\n" +
			"0\n" +
			"\"FromArray\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Ary\")\n" +
			"	(tag \"Ary\")\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"SubAry\")\n" +
			"	(tag \"Result\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			"(output 2\n" +
			"	(name \"Type\")\n" +
			"	(tag \"Type\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			"(output 3\n" +
			"	(name \"NumDims\")\n" +
			"	(tag \"NumDims\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			"(output 4\n" +
			"	(name \"DimSizes\")\n" +
			"	(tag \"DimSizes\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			"(output 5\n" +
			"	(name \"TotSize\")\n" +
			"	(tag \"TotSize\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(expr 1 \"Ary\")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage unbuild.icn))\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Template of kind ToFunction with input InArray and output OutFunc, both tagged with
		/// their names. The implementation holds numDims 1, and the icon uses build.icn.
		/// </summary>
		public static readonly string ArraySetMappings =
			"(component\n" +
			"0\n" +
			"\"ToFunction\"\n" +
			"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"InArray\")\n" +
			"	(tag \"InArray\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"OutFunc\")\n" +
			"	(tag \"OutFunc\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(numDims 1))\n" +
			"(views\n" +
			" (icon (iconImage build.icn))\n" +
			" (detail)\n" +
			" (terminals on)\n" +
			" (active detail)\n" +
			" )\n" +
			" )\n";

		/// <summary>
		/// Template of kind FromFunction with input Function and four outputs: Array, Dim 1 Map,
		/// Dim 1 From and Dim 1 To. Its numDims 1 matches the single-dimension output names.
		/// </summary>
		public static readonly string ArrayGetMappings =
			"(component\n" +
			"0\n" +
			"\"FromFunction\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Function\")\n" +
			"	(tag \"Function\")\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Array\")\n" +
			"	(tag \"Array\")\n" +
			"	(lock name)\n" +
			")\n" +
			"(output 2\n" +
			"	(name \"Dim 1 Map\")\n" +
			"	(tag \"Dim 1 Map\")\n" +
			"	(lock name)\n" +
			")\n" +
			"(output 3\n" +
			"	(name \"Dim 1 From\")\n" +
			"	(tag \"Dim 1 From\")\n" +
			"	(lock name)\n" +
			")\n" +
			"(output 4\n" +
			"	(name \"Dim 1 To\")\n" +
			"	(tag \"Dim 1 To\")\n" +
			"	(lock name)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(numDims 1)\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage unbuild.icn))\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind MergeRec with optional inputs A and B, each requiring datatype Record,
		/// and output Record tagged Record.
		/// </summary>
		public static readonly string MergeRecord =
			"(component\n" +
			"0\n" +
			"\"MergeRec\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"A\")\n" +
			"	(optional yes)\n" +
			"	(lock constraints)\n" +
			"	(requires \n" +
			"		(datatype Record)\n" +
			"	)\n" +
			")\n" +
			"(input 2\n" +
			"	(name \"B\")\n" +
			"	(optional yes)\n" +
			"	(lock constraints)\n" +
			"	(requires \n" +
			"		(datatype Record)\n" +
			"	)\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Record\")\n" +
			"	(tag \"Record\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage build.icn))\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind SubRecord whose input Record requires datatype Record and whose input
		/// fields requires datatype Text. The output shares the input's name Record and tag record.
		/// </summary>
		public static readonly string SubRecord =
			"(component\n" +
			"0\n" +
			"\"SubRecord\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Record\")\n" +
			"	(tag \"record\")\n" +
			"	(lock name constraints)\n" +
			"	(requires \n" +
			"		(datatype Record)\n" +
			"	)\n" +
			")\n" +
			"(input 2\n" +
			"	(name \"fields\")\n" +
			"	(tag \"fields\")\n" +
			"	(lock name constraints)\n" +
			"	(requires \n" +
			"		(datatype Text)\n" +
			"	)\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Record\")\n" +
			"	(tag \"record\")\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon (iconImage unbuild.icn))\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Formula template whose name and expr both read rec.field = b, with inputs rec and b and
		/// an output also named rec. Like the other expression templates, the name and expr are
		/// separate literals.
		/// </summary>
		public static readonly string RecordSetField =
			"(component\n" +
			"0\n" +
			"\"Formula\"\n" +
			"(name \"rec.field = b\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"rec\")\n" +
			"	(optional yes)\n" +
			")\n" +
			"(input 2\n" +
			"	(name \"b\")\n" +
			"	(optional yes)\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"rec\")\n" +
			"	(optional yes)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(expr 1 \"rec.field = b\")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Formula template named rec.field whose expr holds 1 and the same quoted text, with input
		/// rec and output Result tagged Result.
		/// </summary>
		public static readonly string RecordGetField =
			"(component\n" +
			"0\n" +
			"\"Formula\"\n" +
			"(name \"rec.field\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"rec\")\n" +
			"	(optional yes)\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Result\")\n" +
			"	(tag \"Result\")\n" +
			"	(optional yes)\n" +
			"	(lock name constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(expr 1 \"rec.field\")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind VectorConcatenator with input A, optional input B and output Array
		/// tagged Array. Only input B carries an optional group.
		/// </summary>
		public static readonly string Concatenator =
			"(component\n" +
			"0\n" +
			"\"VectorConcatenator\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"A\")\n" +
			")\n" +
			"(input 2\n" +
			"	(name \"B\")\n" +
			"(optional yes)\n" +
			")\n" +
			"(output 1\n" +
			"	(name \"Array\")\n" +
			"    	(tag \"Array\")\n" +
			"	(lock constraints)\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active icon)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind SlidingWindow whose input Data requires shape Scalar. The
		/// implementation sets vecSize 10 and triggerSize 10, two separate literals that currently
		/// hold the same value.
		/// </summary>
		public static readonly string SlidingCollector =
			"(component\n" +
			"0\n" +
			"\"SlidingWindow\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"        (name \"Data\")\n" +
			"       (tag \"Data\")\n" +
			"        (requires \n" +
			" (shape Scalar)\n" +
			")\n" +
			" (lock constraints)\n" +
			" )\n" +
			"(output 1\n" +
			"        (name \"Array\")\n" +
			"       (tag \"Array\")\n" +
			"(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"	(vecSize 10)\n" +
			"	(triggerSize 10)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind Collector with data input Data, a second input of type trigger named
		/// XEQ, and output Array. The implementation sets output1D NO. The trigger input follows
		/// the same pattern as SampleAndHold.
		/// </summary>
		public static readonly string Collector =
			"(component\n" +
			"0\n" +
			"\"Collector\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"	(name \"Data\")\n" +
			"    (tag \"Data\")\n" +
			")\n" +
			"(input 2\n" +
			"   (type trigger)\n" +
			"(name \"XEQ\")\n" +
			"  (lock name constraints)\n" +
			")\n" +
			"(output 1\n" +
			"    (name \"Array\")\n" +
			"    (tag \"Array\")\n" +
			"    (lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"	(output1D NO)\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(terminals on)\n" +
			"   (active icon)\n" +
			")\n" +
			")\n";
		
		/// <summary>
		/// Template of kind TextDisplay with a single input, Data, and no implementation group.
		/// </summary>
		public static readonly string AlphaNumeric =
			"(component\n" +
			"0\n" +
			"\"TextDisplay\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Data\")\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ScrollingTextDisplay with input Data and detail bufferSize 256, the
		/// same buffer group as BusIOMonitor.
		/// </summary>
		public static readonly string LoggingAlphaNumeric =
			"(component\n" +
			"0\n" +
			"\"ScrollingTextDisplay\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Data\")\n" +
			")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			" (detail (bufferSize 256))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Meter template over range -1 1 with nested bands: green -0.5 to 0.5 sits inside yellow
		/// -0.8 to 0.8, which sits inside red -1 to 1, equal to the full range. The input Data
		/// requires a scalar Real, and terminals are off.
		/// </summary>
		public static readonly string Meter =
			"(component\n" +
			"0\n" +
			"\"Meter\"\n" +
			"(interface\n" +
			"(input 1\n" +
			"      (name \"Data\")\n" +
			"     (requires \n" +
			"      (datatype Real)\n" +
			"      (shape Scalar)\n" +
			"     )\n" +
			"     (lock name constraints)\n" +
			"    (optional no)\n" +
			"	    )\n" +
			"\n" +
			"    )\n" +
			"  (implementation\n" +
			"    (range -1 1)\n" +
			"    (greenRange -0.5 0.5)\n" +
			"    (yellowRange -0.8 0.8)\n" +
			"    (redRange -1 1)\n" +
			"    (showRange1 yes)\n" +
			"    (showRange2 yes)\n" +
			"    (showRange3 yes)\n" +
			"  )\n" +
			"  (views\n" +
			"    (icon)\n" +
			"    (detail (extratics))\n" +
			"    (terminals off)\n" +
			"    (active detail)\n" +
			"  )\n" +
			")\n";

		/// <summary>
		/// Template of kind Thermometer named Tm, with a scalar Real input over range 0 100. The
		/// split 36.0 and split2 72.0 values both fall inside that range. The detail view turns
		/// fastmode off.
		/// </summary>
		public static readonly string Thermometer =
			"(component\n" +
			"0\n" +
			"\"Thermometer\"\n" +
			"(name \"Tm\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Data\")\n" +
			"(requires (datatype Real) (shape Scalar))\n" +
			"(lock name constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(range 0 100)\n" +
			"(indicatortype fillbars)\n" +
			"(split 36.0)\n" +
			"(split2 72.0))\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (fastmode off))\n" +
			"(terminals off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind FillBar with the same layout as Thermometer, but with split 33.0 and
		/// split2 66.0.
		/// </summary>
		public static readonly string FillBar =
			"(component\n" +
			"0\n" +
			"\"FillBar\"\n" +
			"(name \"Fill Bar\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Data\")\n" +
			"(requires (datatype Real) (shape Scalar))\n" +
			"(lock name constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(range 0 100)\n" +
			"(indicatortype fillbars)\n" +
			"(split 33.0)\n" +
			"(split2 66.0))\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (fastmode off))\n" +
			"(terminals off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind Tank, identical to FillBar except for the kind and the name, including
		/// splits 33.0 and 66.0.
		/// </summary>
		public static readonly string Tank =
			"(component\n" +
			"0\n" +
			"\"Tank\"\n" +
			"(name \"Tank\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Data\")\n" +
			"(requires (datatype Real) (shape Scalar))\n" +
			"(lock name constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(range 0 100)\n" +
			"(indicatortype fillbars)\n" +
			"(split 33.0)\n" +
			"(split2 66.0))\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (fastmode off))\n" +
			"(terminals off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind ColorAlarm with indicatortype alarms, labels High, Mid and Low, and
		/// splits 0.33 and 0.66. Unlike the fill-bar templates, it sets no range group and turns
		/// fastmode on.
		/// </summary>
		public static readonly string ColorAlarm =
			"(component\n" +
			"0\n" +
			"\"ColorAlarm\"\n" +
			"(name \"C.A.\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Data\")\n" +
			"(requires (datatype Real) (shape Scalar))\n" +
			"(lock name constraints)\n" +
			"(optional no)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(indicatortype alarms)\n" +
			"(hilabel \"High\")\n" +
			"(midlabel \"Mid\")\n" +
			"(lowlabel \"Low\")\n" +
			"(split 0.33)\n" +
			"(split2 0.66))\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail (fastmode on))\n" +
			"(terminals off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Plot template of kind YPlot named XY Trace, with input Trace1, graphMode rectangular,
		/// tracePin 1 and autoAutoX and autoAutoY. The detail view sets displayMode 47, graphType
		/// cartesian and gridType grid, and the icon uses display.icn.
		/// </summary>
		public static readonly string XYTrace =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"XY Trace\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)\n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode rectangular)\n" +
			"(tracePin 1)\n" +
			"(autoAutoX)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType grid)\n" +
			"(scale 0\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// YPlot template named Strip Chart with graphMode strip and bufferSize 10000, without the
		/// autoAuto groups. The detail view turns the grid off and adds domain 0 20 4 linear,
		/// stepSize 1.0 and trackingEnabled 1.
		/// </summary>
		public static readonly string StripChart =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Strip Chart\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)\n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode strip)\n" +
			"(tracePin 1)\n" +
			"(bufferSize 10000)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType off)\n" +
			"(scale 0\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(markerPenColor 1)\n" +
			"(domain 0 20 4 linear)\n" +
			"(stepSize 1.0)\n" +
			"(trackingEnabled 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// YPlot template named Complex Plane with graphMode complex and gridType axis. The scale
		/// names its axes Imag and Real, with range -1 1, and the domain is also -1 1.
		/// </summary>
		public static readonly string ComplexPlane =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Complex Plane\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)\n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode complex)\n" +
			"(tracePin 1)\n" +
			"(autoAutoX)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType axis)\n" +
			"(scale 0\n" +
			"(name \"Imag\")\n" +
			"(domainName \"Real\")\n" +
			"(range -1 1 4 linear)\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(domain -1 1 4 linear)\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind XYPlot with two inputs, XData and YData1. It uses tracePin 2 rather
		/// than 1, since the second input carries the trace, and it turns terminals off.
		/// </summary>
		public static readonly string XvsYPlot =
			"(component\n" +
			"0\n" +
			"\"XYPlot\"\n" +
			"(name \"X vs Y Plot\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"XData\")\n" +
			"(lock constraints)\n" +
			"\n" +
			")\n" +
			"(input 2\n" +
			"(name \"YData1\")\n" +
			"(lock constraints)\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode rectangular)\n" +
			"(tracePin 2)\n" +
			"(autoAutoX)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType grid)\n" +
			"(scale 0\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(terminals off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		public static readonly string PolarPlot =
			"(component\n" +
			"0\n" +
			"\"PolarPlot\"\n" +
			"(name \"Polar Plot\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Angle\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			"(input 2\n" +
			"(name \"RData1\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode polar)\n" +
			"(tracePin 2)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType polar)\n" +
			"(gridType grid)\n" +
			"(scale 0\n" +
			"(Yspacing 0)\n" +
			"(name \"R name\")\n" +
			"(vspan 2)\n" +
			"(polarRefValue (datum (0, @0)))\n" +
			")\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(terminals off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// YPlot template named Waveform (Time) with graphMode time and gridType axis. The scale
		/// names Mag and Time with range -1 1, and the domain 0 .02 writes its upper bound without
		/// a leading zero.
		/// </summary>
		public static readonly string WaveformPlot =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Waveform (Time)\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode time)\n" +
			"(tracePin 1)\n" +
			"(autoAutoX)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType axis)\n" +
			"(scale 0\n" +
			"(name \"Mag\")\n" +
			"(domainName \"Time\")\n" +
			"(range -1 1 4 linear)\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(domain 0 .02 4 linear)\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// YPlot template named Magnitude Spectrum with graphMode freqmag. The scale has range 0
		/// 140 and domain name Freq, and the domain runs 0 to 7000.
		/// </summary>
		public static readonly string MagnitudeSpectrumPlot =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Magnitude Spectrum\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode freqmag)\n" +
			"(tracePin 1)\n" +
			"(autoAutoX)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType grid)\n" +
			"(scale 0\n" +
			"(name \"Mag\")\n" +
			"(domainName \"Freq\")\n" +
			"(range 0 140 4 linear)\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(domain 0 7000 4 linear)\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// YPlot template named Phase Spectrum with graphMode freqphase. The scale has range -200
		/// 200, and the domain runs 0 to 5000.
		/// </summary>
		public static readonly string PhaseSpectrumPlot =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Phase Spectrum\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode freqphase)\n" +
			"(tracePin 1)\n" +
			"(autoAutoX)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType cartesian)\n" +
			"(gridType grid)\n" +
			"(scale 0\n" +
			"(name \"Phase\")\n" +
			"(domainName \"Freq\")\n" +
			"(range -200 200 4 linear)\n" +
			"(Yspacing 1) (Xspacing 2)\n" +
			")\n" +
			"(domain 0 5000 4 linear)\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		public static readonly string MagnitudeVsPhasePolarPlot =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Magnitude vs Phase\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode phasemag)\n" +
			"(tracePin 1)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType polar)\n" +
			"(gridType grid)\n" +
			"(scale 0\n" +
			"(name \"Mag\")\n" +
			"(vspan 2)\n" +
			"(polarRefValue (datum (0, @0)))\n" +
			"(Yspacing 0)\n" +
			")\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Shares the name Magnitude vs Phase and every group with MagnitudeVsPhasePolarPlot except
		/// gridType smith. The quoted name alone does not tell the two templates apart; only the
		/// field name does.
		/// </summary>
		public static readonly string MagnitudeVsPhaseSmithPlot =
			"(component\n" +
			"0\n" +
			"\"YPlot\"\n" +
			"(name \"Magnitude vs Phase\")\n" +
			"(interface\n" +
			"(input 1\n" +
			"(name \"Trace1\")\n" +
			"(lock constraints)                          \n" +
			"\n" +
			")\n" +
			")\n" +
			"(implementation\n" +
			"(graphMode phasemag)\n" +
			"(tracePin 1)\n" +
			"(autoAutoY)\n" +
			")\n" +
			"(views\n" +
			"(icon\n" +
			"(iconImage display.icn)\n" +
			")\n" +
			"(detail\n" +
			"(displayMode 47)\n" +
			"(graphType polar)\n" +
			"(gridType smith)\n" +
			"(scale 0\n" +
			"(name \"Mag\")\n" +
			"(vspan 2)\n" +
			"(polarRefValue (datum (0, @0)))\n" +
			"(Yspacing 0)\n" +
			")\n" +
			"(markerPenColor 1)\n" +
			")\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind Picture with an empty interface and pictureImage default.gif. Its
		/// terminals off group is listed after active detail, unlike the other templates.
		/// </summary>
		public static readonly string Picture =
			"(component\n" +
			"0\n" +
			"\"Picture\"\n" +
			"(name \"Picture\")\n" +
			"(interface\n" +
			")\n" +
			"(implementation\n" +
			"	(pictureImage \"default.gif\")\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(active detail)\n" +
			"(terminals off)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind Label with an empty interface and no implementation. Its views turn the
		/// title off.
		/// </summary>
		public static readonly string Label =
			"(component\n" +
			"0\n" +
			"\"Label\"\n" +
			"(interface\n" +
			")\n" +
			"(views\n" +
			"(icon)\n" +
			"(detail)\n" +
			"(title off)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind Beep with an empty interface and an implementation setting frequency
		/// 1000, duration 0.1 and volume 80. The icon uses beep.icn.
		/// </summary>
		public static readonly string Beep =
			"(component\n" +
			"0\n" +
			"\"Beep\"\n" +
			"(interface\n" +
			")\n" +
			"(implementation\n" +
			"	(frequency 1000)\n" +
			"	(duration 0.1)\n" +
			"	(volume 80)\n" +
			")\n" +
			"(views\n" +
			"(icon \n" +
			"(iconImage beep.icn)\n" +
			")\n" +
			"(detail)\n" +
			"(active detail)\n" +
			")\n" +
			")\n";

		/// <summary>
		/// Template of kind Note whose implementation holds text2 0. The icon uses notepad.icn, and
		/// the detail view sets extent 410 180.
		/// </summary>
		public static readonly string NotePad =
			"(component\n" +
			"0\n" +
			"\"Note\"\n" +
			"(implementation\n" +
			"	(text2 0 )\n" +
			")\n" +
			"(views\n" +
			"(icon \n" +
			"(iconImage notepad.icn)\n" +
			")\n" +
			"(detail (extent 410 180))\n" +
			"(active detail)\n" +
			")\n" +
			")\n";
	}
}
