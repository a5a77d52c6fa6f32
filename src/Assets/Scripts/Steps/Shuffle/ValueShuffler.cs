/*
 * A Unity component that keeps integer, float, double, string and boolean fields, which the thirty
 * public parameterless methods Step01 to Step30 read and overwrite in place. The steps share all
 * their state through these fields and through four properties that wrap backing fields:
 * TotalAmount over totalAmount, BaseValue over baseValue, SumAmount over sumAmount, and
 * PrimaryFlag over primaryFlag. Writing either name changes the same value. Each step's outcome
 * depends on which steps ran before it. No step calls another and no Unity message method is
 * declared, so the caller chooses the order.
 */
using UnityEngine;
namespace Steps.Shuffle;
public class ValueShuffler : MonoBehaviour {
/// <summary>
/// Unity serializes the public fields and shows them in the Inspector. The private fields start at
/// C# defaults (false, 0, null) until a step assigns them, so string.Format on a never-assigned
/// private string throws ArgumentNullException.
/// </summary>
private bool primaryFlag;
public float baseValue;
public bool enabledFlag;
private int stepCount;
public double totalAmount;
private double runningAmount;
private string formatText;
public float scaleValue;
public bool toggleFlag;
public double targetAmount;
public string displayText;
private float offsetValue;
private float ratioValue;
public int baseCount;
private string prefixText;
public double divisorAmount;
private float marginValue;
private float weightValue;
public int extraCount;
private bool secondaryFlag;
private string bufferText;
private bool auxiliaryFlag;
public double balanceAmount;
private float factorValue;
private string sourceText;
private double sumAmount;
private double reserveAmount;
public string labelText;
private float limitValue;
private bool tertiaryFlag;
/// <summary>
/// Steps use both TotalAmount and totalAmount; they read and write the same field, and the same
/// holds for BaseValue, SumAmount and PrimaryFlag.
/// </summary>
public double TotalAmount {
get { return totalAmount;}

set { totalAmount=value;}
}

/// <summary>
/// These auto-properties start at 0. Int arithmetic on them is unchecked unless the project enables
/// checking, so overflow wraps instead of throwing.
/// </summary>
public int Counter {
get;
set;
}

public int Accumulator {
get;
set;
}

public int Iterations {
get;
set;
}

public int Seed {
get;
set;
}

public int Tally {
get;
set;
}

public int Total {
get;
set;
}

public int Position {
get;
set;
}

public int Capacity {
get;
set;
}

public int Multiplier {
get;
set;
}

public int Quotient {
get;
set;
}

public float BaseValue {
get { return baseValue;}

set { baseValue=value;}
}

public int Offset {
get;
set;
}

public double SumAmount {
get { return sumAmount;}

set { sumAmount=value;}
}

public int Reserved {
get;
set;
}

public int Product {
get;
set;
}

public bool PrimaryFlag {
get { return primaryFlag;}

set { primaryFlag=value;}
}

public int Factor {
get;
set;
}

public int Limit {
get;
set;
}

public int Divisor {
get;
set;
}

public int Difference {
get;
set;
}

public int Score {
get;
set;
}

public int Ratio {
get;
set;
}

public int Sum {
get;
set;
}

public int LoopCount {
get;
set;
}

public int Snapshot {
get;
set;
}

public int Steps {
get;
set;
}

public int Denominator {
get;
set;
}

public int Aggregate {
get;
set;
}

public int Remainder {
get;
set;
}

public void Step01(  ){

	// Each pass adds one and then doubles, so with Multiplier 0 and Steps 2 the value goes 0, 1,
	// 2, 3, 6. A Steps value of 0 or less skips the loop.
	for ( int a = 0; a < Steps; a++ )
	{
		Multiplier++;
		Multiplier	=	 Multiplier +Multiplier;
	}
	// labelText is the composite format pattern and sourceText is argument {0}. A null pattern
	// throws ArgumentNullException, and a placeholder such as {1} throws FormatException.
	formatText	=	string.Format(labelText, sourceText);
	bufferText	=	 prefixText  +bufferText;
	sumAmount	=	 targetAmount +SumAmount;
	// Double division does not throw, so a zero divisorAmount yields infinity or NaN.
	runningAmount	=	 TotalAmount /divisorAmount;

	// Adds the running Counter to Total stepCount times; with Counter 0 and stepCount 3, Total
	// gains 1+2+3 = 6.
	for ( int b = 0; b < stepCount; b++ )
	{
		Counter++;
		Total	+=	 Counter;
	}
	formatText	=	 sourceText;
	labelText	=	 sourceText;
	totalAmount	=	 reserveAmount;
	SumAmount	=	 reserveAmount;
	if ( enabledFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}
	Score	=	 LoopCount -Offset;
}

public void Step02(  ){

	sumAmount	=	 reserveAmount  -TotalAmount;
	runningAmount	=	 targetAmount;
	runningAmount	=	 targetAmount;

	if ( toggleFlag )
	{
		enabledFlag	=	  ! secondaryFlag   ;
	}

	// This reads toggleFlag after the test above it has already used the old value. A true
	// toggleFlag always turns false, and a false one turns true only when tertiaryFlag is set.
	if ( tertiaryFlag  ||   toggleFlag )
	{
		toggleFlag	=	  ! toggleFlag;
	}
	// For finite offsetValue this gives 0, so scaleValue on the next line is 0 as well; for
	// offsetValue 3, baseValue becomes 0 and scaleValue becomes 0.
	baseValue	=	 offsetValue  -offsetValue;
	scaleValue	=	 offsetValue *BaseValue;

	// Net effect: PrimaryFlag ends true only if it was false and enabledFlag is true.
	if ( enabledFlag  ||   PrimaryFlag )
	{
		PrimaryFlag	=	  ! PrimaryFlag;
	}
	// This uses tertiaryFlag after it may have been read above, so the order of these lines
	// matters.
	tertiaryFlag	=	 auxiliaryFlag ||secondaryFlag;
	Counter	=	 Offset * Position;
	Remainder	=	 Quotient - stepCount;
}

public void Step03(  ){

	baseValue	=	 offsetValue;
	offsetValue	=	 offsetValue;
	balanceAmount	=	 balanceAmount - runningAmount;
	bufferText	=	 displayText;
	sourceText	=	 displayText;
	// formatText is now the pattern, with prefixText as {0}.
	labelText	=	string.Format(formatText, prefixText );
	totalAmount	=	 reserveAmount -totalAmount;

	if ( tertiaryFlag  &&   enabledFlag )
	{
		enabledFlag	=	  ! enabledFlag;
	}
	divisorAmount	=	 2283d;
	targetAmount	=	 7997d;
	TotalAmount	=	 210d;
	// Step01 later divides TotalAmount by this sum.
	divisorAmount	=	 runningAmount +sumAmount;
	bufferText	=	 sourceText +labelText;

	// This runs after the flip above, so a set auxiliaryFlag makes enabledFlag end as
	// !secondaryFlag, whatever the earlier test did.
	if ( auxiliaryFlag )
	{
		enabledFlag	=	  ! secondaryFlag;
	}
}

public void Step04(  ){

	Limit	=	 Difference -Steps;
	baseValue	=	 factorValue -limitValue;

	// Both tests read enabledFlag before either one changes it. Each flag ends true only if it was
	// false and enabledFlag was true.
	if ( enabledFlag  ||   PrimaryFlag )
	{
		PrimaryFlag	=	  ! PrimaryFlag;
	}

	if ( enabledFlag  ||   secondaryFlag )
	{
		secondaryFlag	=	  ! secondaryFlag;
	}
	totalAmount	=	 totalAmount;
	TotalAmount	=	 totalAmount;
	totalAmount	=	 4776d;
	balanceAmount	=	 6308d;
	divisorAmount	=	 3400d;
	// Reads secondaryFlag after the flip on the line above.
	tertiaryFlag	=	 tertiaryFlag ||secondaryFlag;
	Accumulator	=	 Capacity;
	Score	=	 Capacity;
	formatText	=	 prefixText  +formatText;
	// SumAmount writes sumAmount, so this multiplies sumAmount in place by runningAmount.
	SumAmount	=	 sumAmount *runningAmount;
}

public void Step05(  ){

	bufferText	=	 bufferText;
	labelText	=	 bufferText;
	scaleValue	=	 scaleValue;
	BaseValue	=	 scaleValue;
	Sum	=	 Multiplier;
	Remainder	=	 Multiplier;
	// Integer division truncates toward zero (7/2 is 3, -7/2 is -3), and a zero Denominator throws
	// DivideByZeroException.
	Quotient	=	 stepCount /Denominator;

	if ( enabledFlag )
	{
		secondaryFlag	=	  ! tertiaryFlag;
	}
	balanceAmount	=	 targetAmount -balanceAmount;

	// When both names are true this sets primaryFlag to false; they share one field.
	if ( PrimaryFlag  &&   enabledFlag )
	{
		primaryFlag	=	  ! primaryFlag;
	}
	balanceAmount	=	 sumAmount *targetAmount;
	auxiliaryFlag	=	 tertiaryFlag ||auxiliaryFlag;
	// BaseValue and baseValue are the same field, so the result is 0 for finite values.
	BaseValue	=	 BaseValue -baseValue;
}

public void Step06(  ){

	reserveAmount	=	 reserveAmount /TotalAmount;
	labelText	=	 prefixText;
	labelText	=	 prefixText;
	Product	=	 Sum *Difference;
	balanceAmount	=	 runningAmount -TotalAmount;
	baseValue	=	 factorValue;
	baseValue	=	 factorValue;
	prefixText	=	formatText + sourceText;
	// baseValue was just set from factorValue, so this divides weightValue by factorValue.
	scaleValue	=	 weightValue /baseValue;
	sourceText	=	string.Format(prefixText, bufferText );
	Accumulator	=	 Capacity -baseCount;
	targetAmount	=	 9820d;
	TotalAmount	=	 4613d;
	runningAmount	=	 2837d;
}

public void Step07(  ){

	// After this step, labelText, formatText, prefixText and bufferText all hold sourceText.
	balanceAmount	=	 runningAmount +TotalAmount;
	displayText	=	 bufferText  +displayText;
	ratioValue	=	 factorValue *factorValue;
	prefixText	=	 bufferText;
	formatText	=	 bufferText;
	totalAmount	=	 totalAmount /divisorAmount;
	Position	=	 Seed -Counter;
	labelText	=	 sourceText;
	formatText	=	 sourceText;
	Limit	=	 Capacity *Sum;
	prefixText	=	 sourceText;
	bufferText	=	 sourceText;
	TotalAmount	=	 divisorAmount /reserveAmount;
}

public void Step08(  ){

	secondaryFlag	=	 auxiliaryFlag||enabledFlag;
	totalAmount	=	 5305d;
	reserveAmount	=	 1177d;
	TotalAmount	=	 5956d;
	sumAmount	=	 runningAmount *runningAmount;
	primaryFlag	=	 PrimaryFlag  &&tertiaryFlag;
	weightValue	=	 BaseValue +marginValue;
	// SumAmount holds runningAmount squared from the line above, taken before runningAmount is
	// reset; runningAmount 2 and targetAmount 10 give 6.
	totalAmount	=	 targetAmount -SumAmount;
	TotalAmount	=	 7445d;
	balanceAmount	=	 1501d;
	runningAmount	=	 3476d;
	// Throws DivideByZeroException when Multiplier is 0.
	Iterations	=	 Limit /Multiplier;
	divisorAmount	=	 reserveAmount;
	divisorAmount	=	 reserveAmount;
	offsetValue	=	 BaseValue + ratioValue;
}

public void Step09(  ){

	scaleValue	=	 6320f;
	limitValue	=	 7540f;
	marginValue	=	 7689f;
	// Sets the loop count used by Step01's second loop and by Step27.
	stepCount	=	 Total *Tally;
	bufferText	=	string.Format(prefixText, bufferText );

	if ( toggleFlag  &&   toggleFlag )
	{
		PrimaryFlag	=	  ! PrimaryFlag;
	}

	if ( secondaryFlag )
	{
		enabledFlag	=	  ! auxiliaryFlag;
	}

	if ( enabledFlag  &&   tertiaryFlag )
	{
		primaryFlag	=	  ! primaryFlag;
	}
	runningAmount	=	 divisorAmount -divisorAmount;
	BaseValue	=	 ratioValue +marginValue;

	if ( toggleFlag )
	{
		auxiliaryFlag	=	  ! secondaryFlag;
	}
	// Gives 1 for a nonzero finite value and NaN for 0.
	reserveAmount	=	 reserveAmount /reserveAmount;
}

public void Step10(  ){

	offsetValue	=	 ratioValue -weightValue;
	labelText	=	 bufferText;
	displayText	=	 bufferText;
	divisorAmount	=	 targetAmount *divisorAmount;
	Sum	=	 70881;
	extraCount	=	 18241;
	LoopCount	=	 19935;
	// Uses reserveAmount before it is replaced further down in this step.
	balanceAmount	=	 divisorAmount /reserveAmount;
	// Step05 later divides stepCount by this product.
	Denominator	=	 Limit *stepCount;
	limitValue	=	 BaseValue -offsetValue;
	factorValue	=	 baseValue *ratioValue;
	reserveAmount	=	 SumAmount;
	totalAmount	=	 SumAmount;
	auxiliaryFlag	=	 PrimaryFlag || primaryFlag;
}

public void Step11(  ){

	ratioValue	=	 offsetValue /scaleValue;
	bufferText	=	string.Format(labelText, labelText );

	if ( secondaryFlag )
	{
		PrimaryFlag	=	  ! toggleFlag;
	}
	prefixText	=	 bufferText;
	labelText	=	 bufferText;
	runningAmount	=	 totalAmount +divisorAmount;
	Product	=	 Position -Ratio;
	factorValue	=	 8036f;
	factorValue	=	 8176f;
	BaseValue	=	 6050f;
	baseValue	=	 weightValue;
	baseValue	=	 weightValue;
	// baseValue was just set to weightValue, so this gives weightValue minus offsetValue.
	BaseValue	=	 baseValue -offsetValue;
	// Throws DivideByZeroException when Divisor is 0.
	Divisor	=	 Remainder /Divisor;
}

public void Step12(  ){

	prefixText	=	 sourceText + sourceText;
	bufferText	=	 sourceText +prefixText;
	Position	=	 Factor *LoopCount;
	SumAmount	=	 balanceAmount /balanceAmount;

	if ( primaryFlag   ||   auxiliaryFlag )
	{
		auxiliaryFlag	=	  ! auxiliaryFlag;
	}

	if ( secondaryFlag   ||   tertiaryFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}
	bufferText	=	 displayText +sourceText;
	primaryFlag	=	 primaryFlag || tertiaryFlag;
	prefixText	=	 formatText;
	labelText	=	 formatText;
	// tertiaryFlag ends equal to primaryFlag.
	tertiaryFlag	=	 primaryFlag ||primaryFlag;
}

public void Step13(  ){

	enabledFlag	=	 auxiliaryFlag||enabledFlag;
	divisorAmount	=	 7319d;
	balanceAmount	=	 959d;
	SumAmount	=	 9822d;
	bufferText	=	 sourceText;
	labelText	=	 sourceText;
	divisorAmount	=	 5650d;
	divisorAmount	=	 7040d;
	reserveAmount	=	 2452d;
	reserveAmount	=	 totalAmount *targetAmount;
	Counter	=	 extraCount;
	Limit	=	 extraCount;

	// Runs extraCount times because Limit was just set to it. With stepCount 0 and extraCount 3,
	// stepCount ends at 3 and Position gains 1+2+3 = 6.
	for ( int a = 0; a < Limit; a++ )
	{
		stepCount++;
		Position	+=	 stepCount;
	}
	labelText	=	 prefixText +sourceText;

	if ( enabledFlag  &&   secondaryFlag )
	{
		toggleFlag	=	  ! toggleFlag;
	}
	PrimaryFlag	=	 primaryFlag || auxiliaryFlag;
}

public void Step14(  ){

	auxiliaryFlag	=	 tertiaryFlag &&primaryFlag;
	runningAmount	=	 SumAmount  -sumAmount;
	formatText	=	 formatText;
	displayText	=	 formatText;
	primaryFlag	=	 toggleFlag  &&enabledFlag;
	// Gives 2 × baseCount; with baseCount 0, Step05 throws if this was the last write to
	// Denominator.
	Denominator	=	 baseCount + baseCount;
	Multiplier	=	 52973;
	Factor	=	 54001;
	Capacity	=	 19632;
	formatText	=	string.Format(labelText, sourceText );
	// Divides by the old scaleValue.
	scaleValue	=	 ratioValue /scaleValue;
	bufferText	=	 displayText  +displayText;
	PrimaryFlag	=	 PrimaryFlag &&PrimaryFlag;
}

public void Step15(  ){

	if ( secondaryFlag   &&   primaryFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}

	// Same pattern as Step04: secondaryFlag ends true only if it was false and PrimaryFlag was
	// true.
	if ( PrimaryFlag   ||   secondaryFlag )
	{
		secondaryFlag	=	  ! secondaryFlag;
	}
	runningAmount	=	 runningAmount +divisorAmount;
	Remainder	=	 20023;
	stepCount	=	 28962;
	Remainder	=	 75315;

	if ( PrimaryFlag  &&   primaryFlag )
	{
		primaryFlag	=	  ! primaryFlag;
	}
	marginValue	=	 9640f;
	ratioValue	=	 9235f;
	scaleValue	=	 393f;
	Denominator	=	 32483;
	Total	=	 38855;
	Factor	=	 75440;
	sourceText	=	string.Format(labelText, labelText );
	sourceText	=	 formatText;
	displayText	=	 formatText;
	PrimaryFlag	=	 primaryFlag &&secondaryFlag;
}

public void Step16(  ){

	sourceText	=	 formatText +prefixText;
	factorValue	=	 ratioValue;
	limitValue	=	 ratioValue;
	sourceText	=	string.Format(prefixText, bufferText );
	scaleValue	=	 limitValue -baseValue;
	TotalAmount	=	 981d;
	SumAmount	=	 3887d;
	targetAmount	=	 7045d;

	if ( PrimaryFlag  &&   primaryFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}
	// sumAmount was just set to 3887 through SumAmount, so divisorAmount 2 becomes 7774.
	divisorAmount	=	 sumAmount *divisorAmount;
	enabledFlag	=	 PrimaryFlag ||enabledFlag;
	weightValue	=	 ratioValue /offsetValue;

	// secondaryFlag becomes false whenever enabledFlag is true.
	if ( enabledFlag )
	{
		secondaryFlag	=	  ! enabledFlag;
	}
}

public void Step17(  ){

	// These two reads take SumAmount before the constants below replace it.
	sumAmount	=	 SumAmount;
	runningAmount	=	 SumAmount;
	formatText	=	 sourceText +bufferText;
	offsetValue	=	 ratioValue /marginValue;
	TotalAmount	=	 326d;
	SumAmount	=	 8596d;
	SumAmount	=	 2644d;

	if ( PrimaryFlag   &&   enabledFlag )
	{
		PrimaryFlag	=	  ! PrimaryFlag;
	}
	TotalAmount	=	 totalAmount -targetAmount;
	prefixText	=	string.Format(displayText, displayText );
	ratioValue	=	 limitValue /scaleValue;

	// With Iterations 0 and LoopCount 19935 (set by Step10), Tally gains 19935 × 19936 / 2 =
	// 198,712,080, which fits in an int.
	for ( int a = 0; a < LoopCount; a++ )
	{
		Iterations++;
		Tally	+=	 Iterations;
	}
	BaseValue	=	 weightValue *BaseValue;
}

public void Step18(  ){

	if ( enabledFlag )
	{
		secondaryFlag	=	  ! enabledFlag;
	}
	labelText	=	 bufferText;
	bufferText	=	 bufferText;
	// Product comes from Step06 or Step11.
	Score	=	 Score *Product;
	baseValue	=	 BaseValue -BaseValue;
	prefixText	=	 displayText  +displayText;
	displayText	=	string.Format(formatText, sourceText );

	for ( int a = 0; a < LoopCount; a++ )
	{
		Remainder++;
		Remainder	=	 Remainder +Remainder;
	}
	scaleValue	=	 9584f;
	limitValue	=	 3663f;
	BaseValue	=	 94f;
	Limit	=	 51905;
	Reserved	=	 75303;
	Remainder	=	 28678;
	toggleFlag	=	 enabledFlag &&toggleFlag;
}

public void Step19(  ){

	// Score may have been multiplied by Product in Step18.
	Quotient	=	 Product -Score;
	weightValue	=	 factorValue + factorValue;
	scaleValue	=	 baseValue -ratioValue;

	if ( auxiliaryFlag   ||   tertiaryFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}
	Snapshot	=	 Aggregate;
	Counter	=	 Aggregate;
	sourceText	=	 sourceText +sourceText;
	divisorAmount	=	 8892d;
	reserveAmount	=	 3548d;
	runningAmount	=	 2874d;
	displayText	=	 displayText +prefixText;
	displayText	=	string.Format(bufferText, bufferText );
	prefixText	=	 labelText;
	sourceText	=	 labelText;
}

public void Step20(  ){

	TotalAmount	=	 targetAmount  -TotalAmount;
	bufferText	=	 bufferText;
	formatText	=	 bufferText;
	divisorAmount	=	 runningAmount /reserveAmount;
	Sum	=	 stepCount;
	Tally	=	 stepCount;
	Position	=	 Seed;
	Capacity	=	 Seed;
	// Double division, so a zero totalAmount gives infinity or NaN.
	TotalAmount	=	 targetAmount /totalAmount;
	totalAmount	=	 targetAmount;
	targetAmount	=	 targetAmount;

	// Runs Product times and skips the loop when Product is 0 or less. With Divisor 0 and Product
	// 3, Total gains 6.
	for ( int a = 0; a < Product; a++ )
	{
		Divisor++;
		Total	+=	 Divisor;
	}
	// Step22 divides Seed by this value.
	Difference	=	 Offset -stepCount;
	auxiliaryFlag	=	 enabledFlag && secondaryFlag;
}

public void Step21(  ){

	totalAmount	=	 7604d;
	totalAmount	=	 3670d;
	divisorAmount	=	 616d;

	// enabledFlag ends false if it was true; if it was false, it turns true only when
	// secondaryFlag is set.
	if ( secondaryFlag  ||   enabledFlag )
	{
		enabledFlag	=	  ! enabledFlag;
	}

	if ( enabledFlag  ||   PrimaryFlag )
	{
		PrimaryFlag	=	  ! PrimaryFlag;
	}
	ratioValue	=	 3333f;
	marginValue	=	 3730f;
	weightValue	=	 1591f;
	displayText	=	string.Format(prefixText, displayText );

	// The condition equals auxiliaryFlag, so the flag always ends inverted.
	if ( auxiliaryFlag  ||   auxiliaryFlag )
	{
		auxiliaryFlag	=	  ! auxiliaryFlag;
	}
	// Each of these calls uses a string field as the format pattern.
	labelText	=	string.Format(labelText, bufferText );
	labelText	=	string.Format(sourceText, prefixText );
	bufferText	=	string.Format(labelText, prefixText );
	tertiaryFlag	=	 tertiaryFlag  &&PrimaryFlag;
}

public void Step22(  ){

	divisorAmount	=	 3628d;
	sumAmount	=	 8453d;
	totalAmount	=	 4534d;
	displayText	=	string.Format(prefixText, labelText );
	offsetValue	=	 baseValue -factorValue;
	bufferText	=	 sourceText;
	labelText	=	 sourceText;
	divisorAmount	=	 runningAmount *balanceAmount;
	Total	=	 Seed +Score;
	// Throws DivideByZeroException when Difference is 0.
	Position	=	 Seed /Difference;
	baseValue	=	 2874f;
	scaleValue	=	 675f;
	BaseValue	=	 1222f;
	formatText	=	 prefixText  +formatText;

	if ( auxiliaryFlag   &&   toggleFlag )
	{
		enabledFlag	=	  ! enabledFlag;
	}
}

public void Step23(  ){

	// Float division; a zero ratioValue gives infinity or NaN.
	factorValue	=	 baseValue /ratioValue;

	if ( toggleFlag )
	{
		primaryFlag	=	  ! PrimaryFlag;
	}
	runningAmount	=	 divisorAmount  -balanceAmount;
	totalAmount	=	 divisorAmount;
	divisorAmount	=	 divisorAmount;
	offsetValue	=	 baseValue /ratioValue;

	if ( auxiliaryFlag )
	{
		toggleFlag	=	  ! toggleFlag;
	}
	Sum	=	 4792;
	Factor	=	 12723;
	Tally	=	 50336;
	ratioValue	=	 BaseValue -ratioValue;
	weightValue	=	 weightValue +limitValue;
	baseValue	=	 baseValue;
	scaleValue	=	 baseValue;
}

public void Step24(  ){

	ratioValue	=	 factorValue /BaseValue;
	ratioValue	=	 ratioValue /scaleValue;
	toggleFlag	=	 toggleFlag|| primaryFlag;
	SumAmount	=	 1883d;
	targetAmount	=	 3840d;
	runningAmount	=	 7370d;

	if ( secondaryFlag )
	{
		secondaryFlag	=	  ! tertiaryFlag;
	}
	// Steps sets the pass count for Step01's first loop and Step25's first loop.
	Steps	=	 Sum +Quotient;
	toggleFlag	=	 toggleFlag|| enabledFlag;
	formatText	=	 bufferText;
	displayText	=	 bufferText;
	bufferText	=	 labelText +formatText;
	bufferText	=	string.Format(formatText, labelText );
}

public void Step25(  ){

	if ( toggleFlag   &&   primaryFlag )
	{
		enabledFlag	=	  ! enabledFlag;
	}
	ratioValue	=	 limitValue;
	ratioValue	=	 limitValue;
	TotalAmount	=	 balanceAmount *divisorAmount;

	for ( int a = 0; a < Iterations; a++ )
	{
		Steps++;
		Accumulator	+=	 Steps;
	}
	ratioValue	=	 baseValue -weightValue;

	// Capacity is 19632 after Step14 or Seed after Step20; each pass adds the new Position to
	// Aggregate.
	for ( int b = 0; b < Capacity; b++ )
	{
		Position++;
		Aggregate	+=	 Position;
	}
	enabledFlag	=	 secondaryFlag  &&PrimaryFlag;
	reserveAmount	=	 targetAmount *sumAmount;
	extraCount	=	 Position + Multiplier;

	// When toggleFlag is set, this overrides the value assigned just above.
	if ( toggleFlag )
	{
		enabledFlag	=	  ! auxiliaryFlag;
	}
}

public void Step26(  ){

	bufferText	=	 bufferText +prefixText;
	BaseValue	=	 baseValue *factorValue;
	Offset	=	 18683;
	Quotient	=	 68180;
	Total	=	 67411;
	enabledFlag	=	 secondaryFlag ||PrimaryFlag;
	TotalAmount	=	 divisorAmount;
	balanceAmount	=	 divisorAmount;
	totalAmount	=	 4666d;
	totalAmount	=	 331d;
	TotalAmount	=	 9680d;
	Steps	=	 48246;
	Reserved	=	 18113;
	Divisor	=	 59693;
	Score	=	 48807;
	Divisor	=	 74329;
	stepCount	=	 45838;
	// Total was just set to 67411, so LoopCount 19935 gives -47476, and Step27's loop then runs no
	// passes.
	stepCount	=	 LoopCount -Total;
	Divisor	=	 stepCount *Seed;
}

public void Step27(  ){

	TotalAmount	=	 targetAmount  -targetAmount;
	auxiliaryFlag	=	 auxiliaryFlag || enabledFlag;

	if ( enabledFlag   &&   tertiaryFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}
	targetAmount	=	 runningAmount *runningAmount;
	prefixText	=	string.Format(bufferText, displayText );
	Difference	=	 Aggregate +baseCount;
	tertiaryFlag	=	 PrimaryFlag && auxiliaryFlag;

	// Each pass increments Total and adds it to Score.
	for ( int a = 0; a < stepCount; a++ )
	{
		Total++;
		Score	+=	 Total;
	}
	bufferText	=	 bufferText +formatText;
	// sourceText is used as its own format pattern.
	sourceText	=	string.Format(sourceText, bufferText );
}

public void Step28(  ){

	offsetValue	=	 offsetValue -marginValue;
	sourceText	=	 sourceText +bufferText;
	factorValue	=	 2685f;
	scaleValue	=	 7917f;
	ratioValue	=	 4878f;
	prefixText	=	 sourceText;
	labelText	=	 sourceText;
	extraCount	=	 Limit +Aggregate;

	// Each pass increments Offset and adds it to Score; for LoopCount 0 or less the loop is
	// skipped.
	for ( int a = 0; a < LoopCount; a++ )
	{
		Offset++;
		Score	+=	 Offset;
	}
	limitValue	=	 6027f;
	BaseValue	=	 8637f;
	marginValue	=	 8137f;
	primaryFlag	=	 secondaryFlag &&toggleFlag;
	displayText	=	 labelText;
	formatText	=	 labelText;
	reserveAmount	=	 runningAmount -TotalAmount;
}

public void Step29(  ){

	// Integer division that throws when Accumulator is 0.
	Ratio	=	 Aggregate /Accumulator;
	limitValue	=	 baseValue *scaleValue;

	if ( secondaryFlag   &&   PrimaryFlag )
	{
		tertiaryFlag	=	  ! tertiaryFlag;
	}
	sumAmount	=	 6378d;
	totalAmount	=	 2012d;
	SumAmount	=	 8704d;
	secondaryFlag	=	 PrimaryFlag &&tertiaryFlag;
	Sum	=	 baseCount +Aggregate;
	offsetValue	=	 baseValue /limitValue;
	ratioValue	=	 scaleValue +baseValue;
	Limit	=	 Tally;
	Counter	=	 Tally;
	// Gives 1 for a nonzero finite scaleValue and NaN for 0.
	weightValue	=	 scaleValue /scaleValue;
}

public void Step30(  ){

	labelText	=	 prefixText +labelText;
	displayText	=	 labelText  +prefixText;

	if ( primaryFlag )
	{
		toggleFlag	=	  ! secondaryFlag;
	}
	// prefixText is the pattern here, with sourceText as {0}.
	prefixText	=	string.Format(prefixText, sourceText );
	bufferText	=	 labelText;
	displayText	=	 labelText;

	if ( auxiliaryFlag )
	{
		auxiliaryFlag	=	  ! toggleFlag;
	}
	displayText	=	 labelText;
	formatText	=	 labelText;
	offsetValue	=	 baseValue;
	scaleValue	=	 baseValue;
	displayText	=	 sourceText;
	labelText	=	 sourceText;
	// After this step, displayText and labelText both hold sourceText.
	TotalAmount	=	 runningAmount -totalAmount;
}
}
