/*
 * Holds the state of the iGUICode_World Unity component: references to iGUI widgets plus the
 * flags, counters, strings, rectangles, arrays, lists and dictionaries that its methods read and
 * write. The widget references are grouped by type: two int sliders, 287 images, 301 labels, 147
 * buttons, 39 containers, two text fields, two scroll views, three progress bars, a drop-down list
 * and one static root. Every field is a member of the same component object, so any method of
 * iGUICode_World can see it. root1, g_bReqSave, instance and the six g_dic_Lang dictionaries are
 * static, so a single value is shared by every instance and lives outside Unity serialization.
 * Nothing here runs on its own; initializers run when Unity creates the component, and serialized
 * values then replace them before any method uses the fields.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;
using Facebook;


public partial class iGUICode_World : MonoBehaviour {
	/// <summary>
	/// Every widget field from here to dropDownList1 follows one pattern. It is public, so Unity
	/// can serialize it when its type is serializable. HideInInspector only removes it from the
	/// Inspector view; it does not stop serialization, so a value saved in a scene or prefab still
	/// loads into it. None has an initializer, so each is null until a serialized value or code
	/// assigns it. The new modifier only marks the field as hiding an inherited member of the same
	/// name; where no base type declares one, it has no effect.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIIntHorizontalSlider intHorizontalSlider2;
	[HideInInspector]
	new public iGUI.iGUIIntHorizontalSlider intHorizontalSlider1;
	/// <summary>
	/// The 287 image references run from image365 down to image1. From image231 upward the numbers
	/// form an unbroken run; below it, some numbers have no field. A loop that builds names such as
	/// "image" + n and looks them up must allow for values of n that have no matching field.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIImage image365;
	[HideInInspector]
	new public iGUI.iGUIImage image364;
	[HideInInspector]
	new public iGUI.iGUIImage image363;
	[HideInInspector]
	new public iGUI.iGUIImage image362;
	[HideInInspector]
	new public iGUI.iGUIImage image361;
	[HideInInspector]
	new public iGUI.iGUIImage image360;
	[HideInInspector]
	new public iGUI.iGUIImage image359;
	[HideInInspector]
	new public iGUI.iGUIImage image358;
	[HideInInspector]
	new public iGUI.iGUIImage image357;
	[HideInInspector]
	new public iGUI.iGUIImage image356;
	[HideInInspector]
	new public iGUI.iGUIImage image355;
	[HideInInspector]
	new public iGUI.iGUIImage image354;
	[HideInInspector]
	new public iGUI.iGUIImage image353;
	[HideInInspector]
	new public iGUI.iGUIImage image352;
	[HideInInspector]
	new public iGUI.iGUIImage image351;
	[HideInInspector]
	new public iGUI.iGUIImage image350;
	[HideInInspector]
	new public iGUI.iGUIImage image349;
	[HideInInspector]
	new public iGUI.iGUIImage image348;
	[HideInInspector]
	new public iGUI.iGUIImage image347;
	[HideInInspector]
	new public iGUI.iGUIImage image346;
	[HideInInspector]
	new public iGUI.iGUIImage image345;
	[HideInInspector]
	new public iGUI.iGUIImage image344;
	[HideInInspector]
	new public iGUI.iGUIImage image343;
	[HideInInspector]
	new public iGUI.iGUIImage image342;
	[HideInInspector]
	new public iGUI.iGUIImage image341;
	[HideInInspector]
	new public iGUI.iGUIImage image340;
	[HideInInspector]
	new public iGUI.iGUIImage image339;
	[HideInInspector]
	new public iGUI.iGUIImage image338;
	[HideInInspector]
	new public iGUI.iGUIImage image337;
	[HideInInspector]
	new public iGUI.iGUIImage image336;
	[HideInInspector]
	new public iGUI.iGUIImage image335;
	[HideInInspector]
	new public iGUI.iGUIImage image334;
	[HideInInspector]
	new public iGUI.iGUIImage image333;
	[HideInInspector]
	new public iGUI.iGUIImage image332;
	[HideInInspector]
	new public iGUI.iGUIImage image331;
	[HideInInspector]
	new public iGUI.iGUIImage image330;
	[HideInInspector]
	new public iGUI.iGUIImage image329;
	[HideInInspector]
	new public iGUI.iGUIImage image328;
	[HideInInspector]
	new public iGUI.iGUIImage image327;
	[HideInInspector]
	new public iGUI.iGUIImage image326;
	[HideInInspector]
	new public iGUI.iGUIImage image325;
	[HideInInspector]
	new public iGUI.iGUIImage image324;
	[HideInInspector]
	new public iGUI.iGUIImage image323;
	[HideInInspector]
	new public iGUI.iGUIImage image322;
	[HideInInspector]
	new public iGUI.iGUIImage image321;
	[HideInInspector]
	new public iGUI.iGUIImage image320;
	[HideInInspector]
	new public iGUI.iGUIImage image319;
	[HideInInspector]
	new public iGUI.iGUIImage image318;
	[HideInInspector]
	new public iGUI.iGUIImage image317;
	[HideInInspector]
	new public iGUI.iGUIImage image316;
	[HideInInspector]
	new public iGUI.iGUIImage image315;
	[HideInInspector]
	new public iGUI.iGUIImage image314;
	[HideInInspector]
	new public iGUI.iGUIImage image313;
	[HideInInspector]
	new public iGUI.iGUIImage image312;
	[HideInInspector]
	new public iGUI.iGUIImage image311;
	[HideInInspector]
	new public iGUI.iGUIImage image310;
	[HideInInspector]
	new public iGUI.iGUIImage image309;
	[HideInInspector]
	new public iGUI.iGUIImage image308;
	[HideInInspector]
	new public iGUI.iGUIImage image307;
	[HideInInspector]
	new public iGUI.iGUIImage image306;
	[HideInInspector]
	new public iGUI.iGUIImage image305;
	[HideInInspector]
	new public iGUI.iGUIImage image304;
	[HideInInspector]
	new public iGUI.iGUIImage image303;
	[HideInInspector]
	new public iGUI.iGUIImage image302;
	[HideInInspector]
	new public iGUI.iGUIImage image301;
	[HideInInspector]
	new public iGUI.iGUIImage image300;
	[HideInInspector]
	new public iGUI.iGUIImage image299;
	[HideInInspector]
	new public iGUI.iGUIImage image298;
	[HideInInspector]
	new public iGUI.iGUIImage image297;
	[HideInInspector]
	new public iGUI.iGUIImage image296;
	[HideInInspector]
	new public iGUI.iGUIImage image295;
	[HideInInspector]
	new public iGUI.iGUIImage image294;
	[HideInInspector]
	new public iGUI.iGUIImage image293;
	[HideInInspector]
	new public iGUI.iGUIImage image292;
	[HideInInspector]
	new public iGUI.iGUIImage image291;
	[HideInInspector]
	new public iGUI.iGUIImage image290;
	[HideInInspector]
	new public iGUI.iGUIImage image289;
	[HideInInspector]
	new public iGUI.iGUIImage image288;
	[HideInInspector]
	new public iGUI.iGUIImage image287;
	[HideInInspector]
	new public iGUI.iGUIImage image286;
	[HideInInspector]
	new public iGUI.iGUIImage image285;
	[HideInInspector]
	new public iGUI.iGUIImage image284;
	[HideInInspector]
	new public iGUI.iGUIImage image283;
	[HideInInspector]
	new public iGUI.iGUIImage image282;
	[HideInInspector]
	new public iGUI.iGUIImage image281;
	[HideInInspector]
	new public iGUI.iGUIImage image280;
	[HideInInspector]
	new public iGUI.iGUIImage image279;
	[HideInInspector]
	new public iGUI.iGUIImage image278;
	[HideInInspector]
	new public iGUI.iGUIImage image277;
	[HideInInspector]
	new public iGUI.iGUIImage image276;
	[HideInInspector]
	new public iGUI.iGUIImage image275;
	[HideInInspector]
	new public iGUI.iGUIImage image274;
	[HideInInspector]
	new public iGUI.iGUIImage image273;
	[HideInInspector]
	new public iGUI.iGUIImage image272;
	[HideInInspector]
	new public iGUI.iGUIImage image271;
	[HideInInspector]
	new public iGUI.iGUIImage image270;
	[HideInInspector]
	new public iGUI.iGUIImage image269;
	[HideInInspector]
	new public iGUI.iGUIImage image268;
	[HideInInspector]
	new public iGUI.iGUIImage image267;
	[HideInInspector]
	new public iGUI.iGUIImage image266;
	[HideInInspector]
	new public iGUI.iGUIImage image265;
	[HideInInspector]
	new public iGUI.iGUIImage image264;
	[HideInInspector]
	new public iGUI.iGUIImage image263;
	[HideInInspector]
	new public iGUI.iGUIImage image262;
	[HideInInspector]
	new public iGUI.iGUIImage image261;
	[HideInInspector]
	new public iGUI.iGUIImage image260;
	[HideInInspector]
	new public iGUI.iGUIImage image259;
	[HideInInspector]
	new public iGUI.iGUIImage image258;
	[HideInInspector]
	new public iGUI.iGUIImage image257;
	[HideInInspector]
	new public iGUI.iGUIImage image256;
	[HideInInspector]
	new public iGUI.iGUIImage image255;
	[HideInInspector]
	new public iGUI.iGUIImage image254;
	[HideInInspector]
	new public iGUI.iGUIImage image253;
	[HideInInspector]
	new public iGUI.iGUIImage image252;
	[HideInInspector]
	new public iGUI.iGUIImage image251;
	[HideInInspector]
	new public iGUI.iGUIImage image250;
	[HideInInspector]
	new public iGUI.iGUIImage image249;
	[HideInInspector]
	new public iGUI.iGUIImage image248;
	[HideInInspector]
	new public iGUI.iGUIImage image247;
	[HideInInspector]
	new public iGUI.iGUIImage image246;
	[HideInInspector]
	new public iGUI.iGUIImage image245;
	[HideInInspector]
	new public iGUI.iGUIImage image244;
	[HideInInspector]
	new public iGUI.iGUIImage image243;
	[HideInInspector]
	new public iGUI.iGUIImage image242;
	[HideInInspector]
	new public iGUI.iGUIImage image241;
	[HideInInspector]
	new public iGUI.iGUIImage image240;
	[HideInInspector]
	new public iGUI.iGUIImage image239;
	[HideInInspector]
	new public iGUI.iGUIImage image238;
	[HideInInspector]
	new public iGUI.iGUIImage image237;
	[HideInInspector]
	new public iGUI.iGUIImage image236;
	[HideInInspector]
	new public iGUI.iGUIImage image235;
	[HideInInspector]
	new public iGUI.iGUIImage image234;
	[HideInInspector]
	new public iGUI.iGUIImage image233;
	[HideInInspector]
	new public iGUI.iGUIImage image232;
	[HideInInspector]
	new public iGUI.iGUIImage image231;
	[HideInInspector]
	new public iGUI.iGUIImage image225;
	[HideInInspector]
	new public iGUI.iGUIImage image217;
	[HideInInspector]
	new public iGUI.iGUIImage image216;
	[HideInInspector]
	new public iGUI.iGUIImage image207;
	[HideInInspector]
	new public iGUI.iGUIImage image204;
	[HideInInspector]
	new public iGUI.iGUIImage image203;
	[HideInInspector]
	new public iGUI.iGUIImage image201;
	[HideInInspector]
	new public iGUI.iGUIImage image195;
	[HideInInspector]
	new public iGUI.iGUIImage image194;
	[HideInInspector]
	new public iGUI.iGUIImage image193;
	[HideInInspector]
	new public iGUI.iGUIImage image191;
	[HideInInspector]
	new public iGUI.iGUIImage image190;
	[HideInInspector]
	new public iGUI.iGUIImage image189;
	[HideInInspector]
	new public iGUI.iGUIImage image188;
	[HideInInspector]
	new public iGUI.iGUIImage image182;
	[HideInInspector]
	new public iGUI.iGUIImage image181;
	[HideInInspector]
	new public iGUI.iGUIImage image179;
	[HideInInspector]
	new public iGUI.iGUIImage image178;
	[HideInInspector]
	new public iGUI.iGUIImage image177;
	[HideInInspector]
	new public iGUI.iGUIImage image176;
	[HideInInspector]
	new public iGUI.iGUIImage image175;
	[HideInInspector]
	new public iGUI.iGUIImage image174;
	[HideInInspector]
	new public iGUI.iGUIImage image173;
	[HideInInspector]
	new public iGUI.iGUIImage image172;
	[HideInInspector]
	new public iGUI.iGUIImage image171;
	[HideInInspector]
	new public iGUI.iGUIImage image170;
	[HideInInspector]
	new public iGUI.iGUIImage image169;
	[HideInInspector]
	new public iGUI.iGUIImage image168;
	[HideInInspector]
	new public iGUI.iGUIImage image167;
	[HideInInspector]
	new public iGUI.iGUIImage image166;
	[HideInInspector]
	new public iGUI.iGUIImage image165;
	[HideInInspector]
	new public iGUI.iGUIImage image164;
	[HideInInspector]
	new public iGUI.iGUIImage image162;
	[HideInInspector]
	new public iGUI.iGUIImage image156;
	[HideInInspector]
	new public iGUI.iGUIImage image146;
	[HideInInspector]
	new public iGUI.iGUIImage image143;
	[HideInInspector]
	new public iGUI.iGUIImage image142;
	[HideInInspector]
	new public iGUI.iGUIImage image126;
	[HideInInspector]
	new public iGUI.iGUIImage image125;
	[HideInInspector]
	new public iGUI.iGUIImage image124;
	[HideInInspector]
	new public iGUI.iGUIImage image123;
	[HideInInspector]
	new public iGUI.iGUIImage image119;
	[HideInInspector]
	new public iGUI.iGUIImage image117;
	[HideInInspector]
	new public iGUI.iGUIImage image116;
	[HideInInspector]
	new public iGUI.iGUIImage image115;
	[HideInInspector]
	new public iGUI.iGUIImage image114;
	[HideInInspector]
	new public iGUI.iGUIImage image113;
	[HideInInspector]
	new public iGUI.iGUIImage image112;
	[HideInInspector]
	new public iGUI.iGUIImage image109;
	[HideInInspector]
	new public iGUI.iGUIImage image108;
	[HideInInspector]
	new public iGUI.iGUIImage image107;
	[HideInInspector]
	new public iGUI.iGUIImage image104;
	[HideInInspector]
	new public iGUI.iGUIImage image100;
	[HideInInspector]
	new public iGUI.iGUIImage image99;
	[HideInInspector]
	new public iGUI.iGUIImage image98;
	[HideInInspector]
	new public iGUI.iGUIImage image97;
	[HideInInspector]
	new public iGUI.iGUIImage image96;
	[HideInInspector]
	new public iGUI.iGUIImage image95;
	[HideInInspector]
	new public iGUI.iGUIImage image94;
	[HideInInspector]
	new public iGUI.iGUIImage image93;
	[HideInInspector]
	new public iGUI.iGUIImage image92;
	[HideInInspector]
	new public iGUI.iGUIImage image91;
	[HideInInspector]
	new public iGUI.iGUIImage image90;
	[HideInInspector]
	new public iGUI.iGUIImage image89;
	[HideInInspector]
	new public iGUI.iGUIImage image88;
	[HideInInspector]
	new public iGUI.iGUIImage image87;
	[HideInInspector]
	new public iGUI.iGUIImage image86;
	[HideInInspector]
	new public iGUI.iGUIImage image85;
	[HideInInspector]
	new public iGUI.iGUIImage image84;
	[HideInInspector]
	new public iGUI.iGUIImage image83;
	[HideInInspector]
	new public iGUI.iGUIImage image82;
	[HideInInspector]
	new public iGUI.iGUIImage image81;
	[HideInInspector]
	new public iGUI.iGUIImage image80;
	[HideInInspector]
	new public iGUI.iGUIImage image79;
	[HideInInspector]
	new public iGUI.iGUIImage image78;
	[HideInInspector]
	new public iGUI.iGUIImage image77;
	[HideInInspector]
	new public iGUI.iGUIImage image76;
	[HideInInspector]
	new public iGUI.iGUIImage image75;
	[HideInInspector]
	new public iGUI.iGUIImage image74;
	[HideInInspector]
	new public iGUI.iGUIImage image73;
	[HideInInspector]
	new public iGUI.iGUIImage image72;
	[HideInInspector]
	new public iGUI.iGUIImage image71;
	[HideInInspector]
	new public iGUI.iGUIImage image70;
	[HideInInspector]
	new public iGUI.iGUIImage image69;
	[HideInInspector]
	new public iGUI.iGUIImage image68;
	[HideInInspector]
	new public iGUI.iGUIImage image67;
	[HideInInspector]
	new public iGUI.iGUIImage image66;
	[HideInInspector]
	new public iGUI.iGUIImage image65;
	[HideInInspector]
	new public iGUI.iGUIImage image64;
	[HideInInspector]
	new public iGUI.iGUIImage image63;
	[HideInInspector]
	new public iGUI.iGUIImage image62;
	[HideInInspector]
	new public iGUI.iGUIImage image61;
	[HideInInspector]
	new public iGUI.iGUIImage image60;
	[HideInInspector]
	new public iGUI.iGUIImage image59;
	[HideInInspector]
	new public iGUI.iGUIImage image58;
	[HideInInspector]
	new public iGUI.iGUIImage image57;
	[HideInInspector]
	new public iGUI.iGUIImage image56;
	[HideInInspector]
	new public iGUI.iGUIImage image55;
	[HideInInspector]
	new public iGUI.iGUIImage image54;
	[HideInInspector]
	new public iGUI.iGUIImage image53;
	[HideInInspector]
	new public iGUI.iGUIImage image52;
	[HideInInspector]
	new public iGUI.iGUIImage image51;
	[HideInInspector]
	new public iGUI.iGUIImage image50;
	[HideInInspector]
	new public iGUI.iGUIImage image49;
	[HideInInspector]
	new public iGUI.iGUIImage image48;
	[HideInInspector]
	new public iGUI.iGUIImage image47;
	[HideInInspector]
	new public iGUI.iGUIImage image46;
	[HideInInspector]
	new public iGUI.iGUIImage image45;
	[HideInInspector]
	new public iGUI.iGUIImage image44;
	[HideInInspector]
	new public iGUI.iGUIImage image43;
	[HideInInspector]
	new public iGUI.iGUIImage image42;
	[HideInInspector]
	new public iGUI.iGUIImage image41;
	[HideInInspector]
	new public iGUI.iGUIImage image40;
	[HideInInspector]
	new public iGUI.iGUIImage image39;
	[HideInInspector]
	new public iGUI.iGUIImage image38;
	[HideInInspector]
	new public iGUI.iGUIImage image37;
	[HideInInspector]
	new public iGUI.iGUIImage image36;
	[HideInInspector]
	new public iGUI.iGUIImage image35;
	[HideInInspector]
	new public iGUI.iGUIImage image34;
	[HideInInspector]
	new public iGUI.iGUIImage image33;
	[HideInInspector]
	new public iGUI.iGUIImage image32;
	[HideInInspector]
	new public iGUI.iGUIImage image31;
	[HideInInspector]
	new public iGUI.iGUIImage image30;
	[HideInInspector]
	new public iGUI.iGUIImage image29;
	[HideInInspector]
	new public iGUI.iGUIImage image28;
	[HideInInspector]
	new public iGUI.iGUIImage image27;
	[HideInInspector]
	new public iGUI.iGUIImage image26;
	[HideInInspector]
	new public iGUI.iGUIImage image25;
	[HideInInspector]
	new public iGUI.iGUIImage image24;
	[HideInInspector]
	new public iGUI.iGUIImage image23;
	[HideInInspector]
	new public iGUI.iGUIImage image22;
	[HideInInspector]
	new public iGUI.iGUIImage image21;
	[HideInInspector]
	new public iGUI.iGUIImage image20;
	[HideInInspector]
	new public iGUI.iGUIImage image19;
	[HideInInspector]
	new public iGUI.iGUIImage image18;
	[HideInInspector]
	new public iGUI.iGUIImage image17;
	[HideInInspector]
	new public iGUI.iGUIImage image16;
	[HideInInspector]
	new public iGUI.iGUIImage image15;
	[HideInInspector]
	new public iGUI.iGUIImage image14;
	[HideInInspector]
	new public iGUI.iGUIImage image13;
	[HideInInspector]
	new public iGUI.iGUIImage image12;
	[HideInInspector]
	new public iGUI.iGUIImage image11;
	[HideInInspector]
	new public iGUI.iGUIImage image10;
	[HideInInspector]
	new public iGUI.iGUIImage image9;
	[HideInInspector]
	new public iGUI.iGUIImage image8;
	[HideInInspector]
	new public iGUI.iGUIImage image7;
	[HideInInspector]
	new public iGUI.iGUIImage image6;
	[HideInInspector]
	new public iGUI.iGUIImage image5;
	[HideInInspector]
	new public iGUI.iGUIImage image4;
	[HideInInspector]
	new public iGUI.iGUIImage image3;
	[HideInInspector]
	new public iGUI.iGUIImage image2;
	[HideInInspector]
	new public iGUI.iGUIImage image1;
	/// <summary>
	/// The 301 label references, label301 down to label1, are declared with no number skipped. Each
	/// is null until a serialized value or code assigns it, so any method that writes text through
	/// one of them depends on that assignment happening first.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUILabel label301;
	[HideInInspector]
	new public iGUI.iGUILabel label300;
	[HideInInspector]
	new public iGUI.iGUILabel label299;
	[HideInInspector]
	new public iGUI.iGUILabel label298;
	[HideInInspector]
	new public iGUI.iGUILabel label297;
	[HideInInspector]
	new public iGUI.iGUILabel label296;
	[HideInInspector]
	new public iGUI.iGUILabel label295;
	[HideInInspector]
	new public iGUI.iGUILabel label294;
	[HideInInspector]
	new public iGUI.iGUILabel label293;
	[HideInInspector]
	new public iGUI.iGUILabel label292;
	[HideInInspector]
	new public iGUI.iGUILabel label291;
	[HideInInspector]
	new public iGUI.iGUILabel label290;
	[HideInInspector]
	new public iGUI.iGUILabel label289;
	[HideInInspector]
	new public iGUI.iGUILabel label288;
	[HideInInspector]
	new public iGUI.iGUILabel label287;
	[HideInInspector]
	new public iGUI.iGUILabel label286;
	[HideInInspector]
	new public iGUI.iGUILabel label285;
	[HideInInspector]
	new public iGUI.iGUILabel label284;
	[HideInInspector]
	new public iGUI.iGUILabel label283;
	[HideInInspector]
	new public iGUI.iGUILabel label282;
	[HideInInspector]
	new public iGUI.iGUILabel label281;
	[HideInInspector]
	new public iGUI.iGUILabel label280;
	[HideInInspector]
	new public iGUI.iGUILabel label279;
	[HideInInspector]
	new public iGUI.iGUILabel label278;
	[HideInInspector]
	new public iGUI.iGUILabel label277;
	[HideInInspector]
	new public iGUI.iGUILabel label276;
	[HideInInspector]
	new public iGUI.iGUILabel label275;
	[HideInInspector]
	new public iGUI.iGUILabel label274;
	[HideInInspector]
	new public iGUI.iGUILabel label273;
	[HideInInspector]
	new public iGUI.iGUILabel label272;
	[HideInInspector]
	new public iGUI.iGUILabel label271;
	[HideInInspector]
	new public iGUI.iGUILabel label270;
	[HideInInspector]
	new public iGUI.iGUILabel label269;
	[HideInInspector]
	new public iGUI.iGUILabel label268;
	[HideInInspector]
	new public iGUI.iGUILabel label267;
	[HideInInspector]
	new public iGUI.iGUILabel label266;
	[HideInInspector]
	new public iGUI.iGUILabel label265;
	[HideInInspector]
	new public iGUI.iGUILabel label264;
	[HideInInspector]
	new public iGUI.iGUILabel label263;
	[HideInInspector]
	new public iGUI.iGUILabel label262;
	[HideInInspector]
	new public iGUI.iGUILabel label261;
	[HideInInspector]
	new public iGUI.iGUILabel label260;
	[HideInInspector]
	new public iGUI.iGUILabel label259;
	[HideInInspector]
	new public iGUI.iGUILabel label258;
	[HideInInspector]
	new public iGUI.iGUILabel label257;
	[HideInInspector]
	new public iGUI.iGUILabel label256;
	[HideInInspector]
	new public iGUI.iGUILabel label255;
	[HideInInspector]
	new public iGUI.iGUILabel label254;
	[HideInInspector]
	new public iGUI.iGUILabel label253;
	[HideInInspector]
	new public iGUI.iGUILabel label252;
	[HideInInspector]
	new public iGUI.iGUILabel label251;
	[HideInInspector]
	new public iGUI.iGUILabel label250;
	[HideInInspector]
	new public iGUI.iGUILabel label249;
	[HideInInspector]
	new public iGUI.iGUILabel label248;
	[HideInInspector]
	new public iGUI.iGUILabel label247;
	[HideInInspector]
	new public iGUI.iGUILabel label246;
	[HideInInspector]
	new public iGUI.iGUILabel label245;
	[HideInInspector]
	new public iGUI.iGUILabel label244;
	[HideInInspector]
	new public iGUI.iGUILabel label243;
	[HideInInspector]
	new public iGUI.iGUILabel label242;
	[HideInInspector]
	new public iGUI.iGUILabel label241;
	[HideInInspector]
	new public iGUI.iGUILabel label240;
	[HideInInspector]
	new public iGUI.iGUILabel label239;
	[HideInInspector]
	new public iGUI.iGUILabel label238;
	[HideInInspector]
	new public iGUI.iGUILabel label237;
	[HideInInspector]
	new public iGUI.iGUILabel label236;
	[HideInInspector]
	new public iGUI.iGUILabel label235;
	[HideInInspector]
	new public iGUI.iGUILabel label234;
	[HideInInspector]
	new public iGUI.iGUILabel label233;
	[HideInInspector]
	new public iGUI.iGUILabel label232;
	[HideInInspector]
	new public iGUI.iGUILabel label231;
	[HideInInspector]
	new public iGUI.iGUILabel label230;
	[HideInInspector]
	new public iGUI.iGUILabel label229;
	[HideInInspector]
	new public iGUI.iGUILabel label228;
	[HideInInspector]
	new public iGUI.iGUILabel label227;
	[HideInInspector]
	new public iGUI.iGUILabel label226;
	[HideInInspector]
	new public iGUI.iGUILabel label225;
	[HideInInspector]
	new public iGUI.iGUILabel label224;
	[HideInInspector]
	new public iGUI.iGUILabel label223;
	[HideInInspector]
	new public iGUI.iGUILabel label222;
	[HideInInspector]
	new public iGUI.iGUILabel label221;
	[HideInInspector]
	new public iGUI.iGUILabel label220;
	[HideInInspector]
	new public iGUI.iGUILabel label219;
	[HideInInspector]
	new public iGUI.iGUILabel label218;
	[HideInInspector]
	new public iGUI.iGUILabel label217;
	[HideInInspector]
	new public iGUI.iGUILabel label216;
	[HideInInspector]
	new public iGUI.iGUILabel label215;
	[HideInInspector]
	new public iGUI.iGUILabel label214;
	[HideInInspector]
	new public iGUI.iGUILabel label213;
	[HideInInspector]
	new public iGUI.iGUILabel label212;
	[HideInInspector]
	new public iGUI.iGUILabel label211;
	[HideInInspector]
	new public iGUI.iGUILabel label210;
	[HideInInspector]
	new public iGUI.iGUILabel label209;
	[HideInInspector]
	new public iGUI.iGUILabel label208;
	[HideInInspector]
	new public iGUI.iGUILabel label207;
	[HideInInspector]
	new public iGUI.iGUILabel label206;
	[HideInInspector]
	new public iGUI.iGUILabel label205;
	[HideInInspector]
	new public iGUI.iGUILabel label204;
	[HideInInspector]
	new public iGUI.iGUILabel label203;
	[HideInInspector]
	new public iGUI.iGUILabel label202;
	[HideInInspector]
	new public iGUI.iGUILabel label201;
	[HideInInspector]
	new public iGUI.iGUILabel label200;
	[HideInInspector]
	new public iGUI.iGUILabel label199;
	[HideInInspector]
	new public iGUI.iGUILabel label198;
	[HideInInspector]
	new public iGUI.iGUILabel label197;
	[HideInInspector]
	new public iGUI.iGUILabel label196;
	[HideInInspector]
	new public iGUI.iGUILabel label195;
	[HideInInspector]
	new public iGUI.iGUILabel label194;
	[HideInInspector]
	new public iGUI.iGUILabel label193;
	[HideInInspector]
	new public iGUI.iGUILabel label192;
	[HideInInspector]
	new public iGUI.iGUILabel label191;
	[HideInInspector]
	new public iGUI.iGUILabel label190;
	[HideInInspector]
	new public iGUI.iGUILabel label189;
	[HideInInspector]
	new public iGUI.iGUILabel label188;
	[HideInInspector]
	new public iGUI.iGUILabel label187;
	[HideInInspector]
	new public iGUI.iGUILabel label186;
	[HideInInspector]
	new public iGUI.iGUILabel label185;
	[HideInInspector]
	new public iGUI.iGUILabel label184;
	[HideInInspector]
	new public iGUI.iGUILabel label183;
	[HideInInspector]
	new public iGUI.iGUILabel label182;
	[HideInInspector]
	new public iGUI.iGUILabel label181;
	[HideInInspector]
	new public iGUI.iGUILabel label180;
	[HideInInspector]
	new public iGUI.iGUILabel label179;
	[HideInInspector]
	new public iGUI.iGUILabel label178;
	[HideInInspector]
	new public iGUI.iGUILabel label177;
	[HideInInspector]
	new public iGUI.iGUILabel label176;
	[HideInInspector]
	new public iGUI.iGUILabel label175;
	[HideInInspector]
	new public iGUI.iGUILabel label174;
	[HideInInspector]
	new public iGUI.iGUILabel label173;
	[HideInInspector]
	new public iGUI.iGUILabel label172;
	[HideInInspector]
	new public iGUI.iGUILabel label171;
	[HideInInspector]
	new public iGUI.iGUILabel label170;
	[HideInInspector]
	new public iGUI.iGUILabel label169;
	[HideInInspector]
	new public iGUI.iGUILabel label168;
	[HideInInspector]
	new public iGUI.iGUILabel label167;
	[HideInInspector]
	new public iGUI.iGUILabel label166;
	[HideInInspector]
	new public iGUI.iGUILabel label165;
	[HideInInspector]
	new public iGUI.iGUILabel label164;
	[HideInInspector]
	new public iGUI.iGUILabel label163;
	[HideInInspector]
	new public iGUI.iGUILabel label162;
	[HideInInspector]
	new public iGUI.iGUILabel label161;
	[HideInInspector]
	new public iGUI.iGUILabel label160;
	[HideInInspector]
	new public iGUI.iGUILabel label159;
	[HideInInspector]
	new public iGUI.iGUILabel label158;
	[HideInInspector]
	new public iGUI.iGUILabel label157;
	[HideInInspector]
	new public iGUI.iGUILabel label156;
	[HideInInspector]
	new public iGUI.iGUILabel label155;
	[HideInInspector]
	new public iGUI.iGUILabel label154;
	[HideInInspector]
	new public iGUI.iGUILabel label153;
	[HideInInspector]
	new public iGUI.iGUILabel label152;
	[HideInInspector]
	new public iGUI.iGUILabel label151;
	[HideInInspector]
	new public iGUI.iGUILabel label150;
	[HideInInspector]
	new public iGUI.iGUILabel label149;
	[HideInInspector]
	new public iGUI.iGUILabel label148;
	[HideInInspector]
	new public iGUI.iGUILabel label147;
	[HideInInspector]
	new public iGUI.iGUILabel label146;
	[HideInInspector]
	new public iGUI.iGUILabel label145;
	[HideInInspector]
	new public iGUI.iGUILabel label144;
	[HideInInspector]
	new public iGUI.iGUILabel label143;
	[HideInInspector]
	new public iGUI.iGUILabel label142;
	[HideInInspector]
	new public iGUI.iGUILabel label141;
	[HideInInspector]
	new public iGUI.iGUILabel label140;
	[HideInInspector]
	new public iGUI.iGUILabel label139;
	[HideInInspector]
	new public iGUI.iGUILabel label138;
	[HideInInspector]
	new public iGUI.iGUILabel label137;
	[HideInInspector]
	new public iGUI.iGUILabel label136;
	[HideInInspector]
	new public iGUI.iGUILabel label135;
	[HideInInspector]
	new public iGUI.iGUILabel label134;
	[HideInInspector]
	new public iGUI.iGUILabel label133;
	[HideInInspector]
	new public iGUI.iGUILabel label132;
	[HideInInspector]
	new public iGUI.iGUILabel label131;
	[HideInInspector]
	new public iGUI.iGUILabel label130;
	[HideInInspector]
	new public iGUI.iGUILabel label129;
	[HideInInspector]
	new public iGUI.iGUILabel label128;
	[HideInInspector]
	new public iGUI.iGUILabel label127;
	[HideInInspector]
	new public iGUI.iGUILabel label126;
	[HideInInspector]
	new public iGUI.iGUILabel label125;
	[HideInInspector]
	new public iGUI.iGUILabel label124;
	[HideInInspector]
	new public iGUI.iGUILabel label123;
	[HideInInspector]
	new public iGUI.iGUILabel label122;
	[HideInInspector]
	new public iGUI.iGUILabel label121;
	[HideInInspector]
	new public iGUI.iGUILabel label120;
	[HideInInspector]
	new public iGUI.iGUILabel label119;
	[HideInInspector]
	new public iGUI.iGUILabel label118;
	[HideInInspector]
	new public iGUI.iGUILabel label117;
	[HideInInspector]
	new public iGUI.iGUILabel label116;
	[HideInInspector]
	new public iGUI.iGUILabel label115;
	[HideInInspector]
	new public iGUI.iGUILabel label114;
	[HideInInspector]
	new public iGUI.iGUILabel label113;
	[HideInInspector]
	new public iGUI.iGUILabel label112;
	[HideInInspector]
	new public iGUI.iGUILabel label111;
	[HideInInspector]
	new public iGUI.iGUILabel label110;
	[HideInInspector]
	new public iGUI.iGUILabel label109;
	[HideInInspector]
	new public iGUI.iGUILabel label108;
	[HideInInspector]
	new public iGUI.iGUILabel label107;
	[HideInInspector]
	new public iGUI.iGUILabel label106;
	[HideInInspector]
	new public iGUI.iGUILabel label105;
	[HideInInspector]
	new public iGUI.iGUILabel label104;
	[HideInInspector]
	new public iGUI.iGUILabel label103;
	[HideInInspector]
	new public iGUI.iGUILabel label102;
	[HideInInspector]
	new public iGUI.iGUILabel label101;
	[HideInInspector]
	new public iGUI.iGUILabel label100;
	[HideInInspector]
	new public iGUI.iGUILabel label99;
	[HideInInspector]
	new public iGUI.iGUILabel label98;
	[HideInInspector]
	new public iGUI.iGUILabel label97;
	[HideInInspector]
	new public iGUI.iGUILabel label96;
	[HideInInspector]
	new public iGUI.iGUILabel label95;
	[HideInInspector]
	new public iGUI.iGUILabel label94;
	[HideInInspector]
	new public iGUI.iGUILabel label93;
	[HideInInspector]
	new public iGUI.iGUILabel label92;
	[HideInInspector]
	new public iGUI.iGUILabel label91;
	[HideInInspector]
	new public iGUI.iGUILabel label90;
	[HideInInspector]
	new public iGUI.iGUILabel label89;
	[HideInInspector]
	new public iGUI.iGUILabel label88;
	[HideInInspector]
	new public iGUI.iGUILabel label87;
	[HideInInspector]
	new public iGUI.iGUILabel label86;
	[HideInInspector]
	new public iGUI.iGUILabel label85;
	[HideInInspector]
	new public iGUI.iGUILabel label84;
	[HideInInspector]
	new public iGUI.iGUILabel label83;
	[HideInInspector]
	new public iGUI.iGUILabel label82;
	[HideInInspector]
	new public iGUI.iGUILabel label81;
	[HideInInspector]
	new public iGUI.iGUILabel label80;
	[HideInInspector]
	new public iGUI.iGUILabel label79;
	[HideInInspector]
	new public iGUI.iGUILabel label78;
	[HideInInspector]
	new public iGUI.iGUILabel label77;
	[HideInInspector]
	new public iGUI.iGUILabel label76;
	[HideInInspector]
	new public iGUI.iGUILabel label75;
	[HideInInspector]
	new public iGUI.iGUILabel label74;
	[HideInInspector]
	new public iGUI.iGUILabel label73;
	[HideInInspector]
	new public iGUI.iGUILabel label72;
	[HideInInspector]
	new public iGUI.iGUILabel label71;
	[HideInInspector]
	new public iGUI.iGUILabel label70;
	[HideInInspector]
	new public iGUI.iGUILabel label69;
	[HideInInspector]
	new public iGUI.iGUILabel label68;
	[HideInInspector]
	new public iGUI.iGUILabel label67;
	[HideInInspector]
	new public iGUI.iGUILabel label66;
	[HideInInspector]
	new public iGUI.iGUILabel label65;
	[HideInInspector]
	new public iGUI.iGUILabel label64;
	[HideInInspector]
	new public iGUI.iGUILabel label63;
	[HideInInspector]
	new public iGUI.iGUILabel label62;
	[HideInInspector]
	new public iGUI.iGUILabel label61;
	[HideInInspector]
	new public iGUI.iGUILabel label60;
	[HideInInspector]
	new public iGUI.iGUILabel label59;
	[HideInInspector]
	new public iGUI.iGUILabel label58;
	[HideInInspector]
	new public iGUI.iGUILabel label57;
	[HideInInspector]
	new public iGUI.iGUILabel label56;
	[HideInInspector]
	new public iGUI.iGUILabel label55;
	[HideInInspector]
	new public iGUI.iGUILabel label54;
	[HideInInspector]
	new public iGUI.iGUILabel label53;
	[HideInInspector]
	new public iGUI.iGUILabel label52;
	[HideInInspector]
	new public iGUI.iGUILabel label51;
	[HideInInspector]
	new public iGUI.iGUILabel label50;
	[HideInInspector]
	new public iGUI.iGUILabel label49;
	[HideInInspector]
	new public iGUI.iGUILabel label48;
	[HideInInspector]
	new public iGUI.iGUILabel label47;
	[HideInInspector]
	new public iGUI.iGUILabel label46;
	[HideInInspector]
	new public iGUI.iGUILabel label45;
	[HideInInspector]
	new public iGUI.iGUILabel label44;
	[HideInInspector]
	new public iGUI.iGUILabel label43;
	[HideInInspector]
	new public iGUI.iGUILabel label42;
	[HideInInspector]
	new public iGUI.iGUILabel label41;
	[HideInInspector]
	new public iGUI.iGUILabel label40;
	[HideInInspector]
	new public iGUI.iGUILabel label39;
	[HideInInspector]
	new public iGUI.iGUILabel label38;
	[HideInInspector]
	new public iGUI.iGUILabel label37;
	[HideInInspector]
	new public iGUI.iGUILabel label36;
	[HideInInspector]
	new public iGUI.iGUILabel label35;
	[HideInInspector]
	new public iGUI.iGUILabel label34;
	[HideInInspector]
	new public iGUI.iGUILabel label33;
	[HideInInspector]
	new public iGUI.iGUILabel label32;
	[HideInInspector]
	new public iGUI.iGUILabel label31;
	[HideInInspector]
	new public iGUI.iGUILabel label30;
	[HideInInspector]
	new public iGUI.iGUILabel label29;
	[HideInInspector]
	new public iGUI.iGUILabel label28;
	[HideInInspector]
	new public iGUI.iGUILabel label27;
	[HideInInspector]
	new public iGUI.iGUILabel label26;
	[HideInInspector]
	new public iGUI.iGUILabel label25;
	[HideInInspector]
	new public iGUI.iGUILabel label24;
	[HideInInspector]
	new public iGUI.iGUILabel label23;
	[HideInInspector]
	new public iGUI.iGUILabel label22;
	[HideInInspector]
	new public iGUI.iGUILabel label21;
	[HideInInspector]
	new public iGUI.iGUILabel label20;
	[HideInInspector]
	new public iGUI.iGUILabel label19;
	[HideInInspector]
	new public iGUI.iGUILabel label18;
	[HideInInspector]
	new public iGUI.iGUILabel label17;
	[HideInInspector]
	new public iGUI.iGUILabel label16;
	[HideInInspector]
	new public iGUI.iGUILabel label15;
	[HideInInspector]
	new public iGUI.iGUILabel label14;
	[HideInInspector]
	new public iGUI.iGUILabel label13;
	[HideInInspector]
	new public iGUI.iGUILabel label12;
	[HideInInspector]
	new public iGUI.iGUILabel label11;
	[HideInInspector]
	new public iGUI.iGUILabel label10;
	[HideInInspector]
	new public iGUI.iGUILabel label9;
	[HideInInspector]
	new public iGUI.iGUILabel label8;
	[HideInInspector]
	new public iGUI.iGUILabel label7;
	[HideInInspector]
	new public iGUI.iGUILabel label6;
	[HideInInspector]
	new public iGUI.iGUILabel label5;
	[HideInInspector]
	new public iGUI.iGUILabel label4;
	[HideInInspector]
	new public iGUI.iGUILabel label3;
	[HideInInspector]
	new public iGUI.iGUILabel label2;
	[HideInInspector]
	new public iGUI.iGUILabel label1;
	/// <summary>
	/// The 147 button references run from button154 down to button1. The run breaks between
	/// button112 and button104, so code that derives a button name from a number must not assume
	/// every value in 1 to 154 has a field.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIButton button154;
	[HideInInspector]
	new public iGUI.iGUIButton button153;
	[HideInInspector]
	new public iGUI.iGUIButton button152;
	[HideInInspector]
	new public iGUI.iGUIButton button151;
	[HideInInspector]
	new public iGUI.iGUIButton button150;
	[HideInInspector]
	new public iGUI.iGUIButton button149;
	[HideInInspector]
	new public iGUI.iGUIButton button148;
	[HideInInspector]
	new public iGUI.iGUIButton button147;
	[HideInInspector]
	new public iGUI.iGUIButton button146;
	[HideInInspector]
	new public iGUI.iGUIButton button145;
	[HideInInspector]
	new public iGUI.iGUIButton button144;
	[HideInInspector]
	new public iGUI.iGUIButton button143;
	[HideInInspector]
	new public iGUI.iGUIButton button142;
	[HideInInspector]
	new public iGUI.iGUIButton button141;
	[HideInInspector]
	new public iGUI.iGUIButton button140;
	[HideInInspector]
	new public iGUI.iGUIButton button139;
	[HideInInspector]
	new public iGUI.iGUIButton button138;
	[HideInInspector]
	new public iGUI.iGUIButton button137;
	[HideInInspector]
	new public iGUI.iGUIButton button136;
	[HideInInspector]
	new public iGUI.iGUIButton button135;
	[HideInInspector]
	new public iGUI.iGUIButton button134;
	[HideInInspector]
	new public iGUI.iGUIButton button133;
	[HideInInspector]
	new public iGUI.iGUIButton button132;
	[HideInInspector]
	new public iGUI.iGUIButton button131;
	[HideInInspector]
	new public iGUI.iGUIButton button130;
	[HideInInspector]
	new public iGUI.iGUIButton button129;
	[HideInInspector]
	new public iGUI.iGUIButton button128;
	[HideInInspector]
	new public iGUI.iGUIButton button127;
	[HideInInspector]
	new public iGUI.iGUIButton button126;
	[HideInInspector]
	new public iGUI.iGUIButton button125;
	[HideInInspector]
	new public iGUI.iGUIButton button124;
	[HideInInspector]
	new public iGUI.iGUIButton button123;
	[HideInInspector]
	new public iGUI.iGUIButton button122;
	[HideInInspector]
	new public iGUI.iGUIButton button121;
	[HideInInspector]
	new public iGUI.iGUIButton button120;
	[HideInInspector]
	new public iGUI.iGUIButton button119;
	[HideInInspector]
	new public iGUI.iGUIButton button118;
	[HideInInspector]
	new public iGUI.iGUIButton button117;
	[HideInInspector]
	new public iGUI.iGUIButton button116;
	[HideInInspector]
	new public iGUI.iGUIButton button115;
	[HideInInspector]
	new public iGUI.iGUIButton button114;
	[HideInInspector]
	new public iGUI.iGUIButton button113;
	[HideInInspector]
	new public iGUI.iGUIButton button112;
	[HideInInspector]
	new public iGUI.iGUIButton button104;
	[HideInInspector]
	new public iGUI.iGUIButton button103;
	[HideInInspector]
	new public iGUI.iGUIButton button102;
	[HideInInspector]
	new public iGUI.iGUIButton button101;
	[HideInInspector]
	new public iGUI.iGUIButton button100;
	[HideInInspector]
	new public iGUI.iGUIButton button99;
	[HideInInspector]
	new public iGUI.iGUIButton button98;
	[HideInInspector]
	new public iGUI.iGUIButton button97;
	[HideInInspector]
	new public iGUI.iGUIButton button96;
	[HideInInspector]
	new public iGUI.iGUIButton button95;
	[HideInInspector]
	new public iGUI.iGUIButton button94;
	[HideInInspector]
	new public iGUI.iGUIButton button93;
	[HideInInspector]
	new public iGUI.iGUIButton button92;
	[HideInInspector]
	new public iGUI.iGUIButton button91;
	[HideInInspector]
	new public iGUI.iGUIButton button90;
	[HideInInspector]
	new public iGUI.iGUIButton button89;
	[HideInInspector]
	new public iGUI.iGUIButton button88;
	[HideInInspector]
	new public iGUI.iGUIButton button87;
	[HideInInspector]
	new public iGUI.iGUIButton button86;
	[HideInInspector]
	new public iGUI.iGUIButton button85;
	[HideInInspector]
	new public iGUI.iGUIButton button84;
	[HideInInspector]
	new public iGUI.iGUIButton button83;
	[HideInInspector]
	new public iGUI.iGUIButton button82;
	[HideInInspector]
	new public iGUI.iGUIButton button81;
	[HideInInspector]
	new public iGUI.iGUIButton button80;
	[HideInInspector]
	new public iGUI.iGUIButton button79;
	[HideInInspector]
	new public iGUI.iGUIButton button78;
	[HideInInspector]
	new public iGUI.iGUIButton button77;
	[HideInInspector]
	new public iGUI.iGUIButton button76;
	[HideInInspector]
	new public iGUI.iGUIButton button75;
	[HideInInspector]
	new public iGUI.iGUIButton button74;
	[HideInInspector]
	new public iGUI.iGUIButton button73;
	[HideInInspector]
	new public iGUI.iGUIButton button72;
	[HideInInspector]
	new public iGUI.iGUIButton button71;
	[HideInInspector]
	new public iGUI.iGUIButton button70;
	[HideInInspector]
	new public iGUI.iGUIButton button69;
	[HideInInspector]
	new public iGUI.iGUIButton button68;
	[HideInInspector]
	new public iGUI.iGUIButton button67;
	[HideInInspector]
	new public iGUI.iGUIButton button66;
	[HideInInspector]
	new public iGUI.iGUIButton button65;
	[HideInInspector]
	new public iGUI.iGUIButton button64;
	[HideInInspector]
	new public iGUI.iGUIButton button63;
	[HideInInspector]
	new public iGUI.iGUIButton button62;
	[HideInInspector]
	new public iGUI.iGUIButton button61;
	[HideInInspector]
	new public iGUI.iGUIButton button60;
	[HideInInspector]
	new public iGUI.iGUIButton button59;
	[HideInInspector]
	new public iGUI.iGUIButton button58;
	[HideInInspector]
	new public iGUI.iGUIButton button57;
	[HideInInspector]
	new public iGUI.iGUIButton button56;
	[HideInInspector]
	new public iGUI.iGUIButton button55;
	[HideInInspector]
	new public iGUI.iGUIButton button54;
	[HideInInspector]
	new public iGUI.iGUIButton button53;
	[HideInInspector]
	new public iGUI.iGUIButton button52;
	[HideInInspector]
	new public iGUI.iGUIButton button51;
	[HideInInspector]
	new public iGUI.iGUIButton button50;
	[HideInInspector]
	new public iGUI.iGUIButton button49;
	[HideInInspector]
	new public iGUI.iGUIButton button48;
	[HideInInspector]
	new public iGUI.iGUIButton button47;
	[HideInInspector]
	new public iGUI.iGUIButton button46;
	[HideInInspector]
	new public iGUI.iGUIButton button45;
	[HideInInspector]
	new public iGUI.iGUIButton button44;
	[HideInInspector]
	new public iGUI.iGUIButton button43;
	[HideInInspector]
	new public iGUI.iGUIButton button42;
	[HideInInspector]
	new public iGUI.iGUIButton button41;
	[HideInInspector]
	new public iGUI.iGUIButton button40;
	[HideInInspector]
	new public iGUI.iGUIButton button39;
	[HideInInspector]
	new public iGUI.iGUIButton button38;
	[HideInInspector]
	new public iGUI.iGUIButton button37;
	[HideInInspector]
	new public iGUI.iGUIButton button36;
	[HideInInspector]
	new public iGUI.iGUIButton button35;
	[HideInInspector]
	new public iGUI.iGUIButton button34;
	[HideInInspector]
	new public iGUI.iGUIButton button33;
	[HideInInspector]
	new public iGUI.iGUIButton button32;
	[HideInInspector]
	new public iGUI.iGUIButton button31;
	[HideInInspector]
	new public iGUI.iGUIButton button30;
	[HideInInspector]
	new public iGUI.iGUIButton button29;
	[HideInInspector]
	new public iGUI.iGUIButton button28;
	[HideInInspector]
	new public iGUI.iGUIButton button27;
	[HideInInspector]
	new public iGUI.iGUIButton button26;
	[HideInInspector]
	new public iGUI.iGUIButton button25;
	[HideInInspector]
	new public iGUI.iGUIButton button24;
	[HideInInspector]
	new public iGUI.iGUIButton button23;
	[HideInInspector]
	new public iGUI.iGUIButton button22;
	[HideInInspector]
	new public iGUI.iGUIButton button21;
	[HideInInspector]
	new public iGUI.iGUIButton button20;
	[HideInInspector]
	new public iGUI.iGUIButton button19;
	[HideInInspector]
	new public iGUI.iGUIButton button18;
	[HideInInspector]
	new public iGUI.iGUIButton button17;
	[HideInInspector]
	new public iGUI.iGUIButton button16;
	[HideInInspector]
	new public iGUI.iGUIButton button15;
	[HideInInspector]
	new public iGUI.iGUIButton button14;
	[HideInInspector]
	new public iGUI.iGUIButton button13;
	[HideInInspector]
	new public iGUI.iGUIButton button12;
	[HideInInspector]
	new public iGUI.iGUIButton button11;
	[HideInInspector]
	new public iGUI.iGUIButton button10;
	[HideInInspector]
	new public iGUI.iGUIButton button9;
	[HideInInspector]
	new public iGUI.iGUIButton button8;
	[HideInInspector]
	new public iGUI.iGUIButton button7;
	[HideInInspector]
	new public iGUI.iGUIButton button6;
	[HideInInspector]
	new public iGUI.iGUIButton button5;
	[HideInInspector]
	new public iGUI.iGUIButton button4;
	[HideInInspector]
	new public iGUI.iGUIButton button3;
	[HideInInspector]
	new public iGUI.iGUIButton button2;
	[HideInInspector]
	new public iGUI.iGUIButton button1;
	/// <summary>
	/// The 39 container references run from container40 down to container1 and skip one number.
	/// container40 and container39 also have private companion fields further down,
	/// g_n_Container40_Dir, g_f_Container40_Rotation and rectContainer39, which hold per-container
	/// values alongside these references.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIContainer container40;
	[HideInInspector]
	new public iGUI.iGUIContainer container39;
	[HideInInspector]
	new public iGUI.iGUIContainer container38;
	[HideInInspector]
	new public iGUI.iGUIContainer container37;
	[HideInInspector]
	new public iGUI.iGUIContainer container36;
	[HideInInspector]
	new public iGUI.iGUIContainer container35;
	[HideInInspector]
	new public iGUI.iGUIContainer container33;
	[HideInInspector]
	new public iGUI.iGUIContainer container32;
	[HideInInspector]
	new public iGUI.iGUIContainer container31;
	[HideInInspector]
	new public iGUI.iGUIContainer container30;
	[HideInInspector]
	new public iGUI.iGUIContainer container29;
	[HideInInspector]
	new public iGUI.iGUIContainer container28;
	[HideInInspector]
	new public iGUI.iGUIContainer container27;
	[HideInInspector]
	new public iGUI.iGUIContainer container26;
	[HideInInspector]
	new public iGUI.iGUIContainer container25;
	[HideInInspector]
	new public iGUI.iGUIContainer container24;
	[HideInInspector]
	new public iGUI.iGUIContainer container23;
	[HideInInspector]
	new public iGUI.iGUIContainer container22;
	[HideInInspector]
	new public iGUI.iGUIContainer container21;
	[HideInInspector]
	new public iGUI.iGUIContainer container20;
	[HideInInspector]
	new public iGUI.iGUIContainer container19;
	[HideInInspector]
	new public iGUI.iGUIContainer container18;
	[HideInInspector]
	new public iGUI.iGUIContainer container17;
	[HideInInspector]
	new public iGUI.iGUIContainer container16;
	[HideInInspector]
	new public iGUI.iGUIContainer container15;
	[HideInInspector]
	new public iGUI.iGUIContainer container14;
	[HideInInspector]
	new public iGUI.iGUIContainer container13;
	[HideInInspector]
	new public iGUI.iGUIContainer container12;
	[HideInInspector]
	new public iGUI.iGUIContainer container11;
	[HideInInspector]
	new public iGUI.iGUIContainer container10;
	[HideInInspector]
	new public iGUI.iGUIContainer container9;
	[HideInInspector]
	new public iGUI.iGUIContainer container8;
	[HideInInspector]
	new public iGUI.iGUIContainer container7;
	[HideInInspector]
	new public iGUI.iGUIContainer container6;
	[HideInInspector]
	new public iGUI.iGUIContainer container5;
	[HideInInspector]
	new public iGUI.iGUIContainer container4;
	[HideInInspector]
	new public iGUI.iGUIContainer container3;
	[HideInInspector]
	new public iGUI.iGUIContainer container2;
	[HideInInspector]
	new public iGUI.iGUIContainer container1;
	/// <summary>
	/// Two text field references. Like the other widgets they start null, so reading their contents
	/// before assignment throws a NullReferenceException.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUITextfield textfield2;
	[HideInInspector]
	new public iGUI.iGUITextfield textfield1;
	/// <summary>
	/// Two scroll view references. g_rect_ScrollView2, declared below, is a separate Rect value.
	/// Copying a Rect copies the struct, so a later change to one never changes the other.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIScrollView scrollView2;
	[HideInInspector]
	new public iGUI.iGUIScrollView scrollView1;
	/// <summary>
	/// Three progress bar references, each null until assigned, with the same serialization and
	/// Inspector rules as the other widgets.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIProgressBar progressBar3;
	[HideInInspector]
	new public iGUI.iGUIProgressBar progressBar2;
	[HideInInspector]
	new public iGUI.iGUIProgressBar progressBar1;
	/// <summary>
	/// The only drop-down list reference on this component.
	/// </summary>
	[HideInInspector]
	new public iGUI.iGUIDropDownList dropDownList1;
	
	/// <summary>
	/// Unlike the widget fields above, root1 is static. One reference is shared by every
	/// iGUICode_World instance, and Unity does not serialize static fields, so HideInInspector has
	/// nothing to hide here and the field stays null until code assigns it. If a second instance
	/// assigns it, the first instance's value is replaced.
	/// </summary>
	[HideInInspector]
	public new static iGUI.iGUIRoot root1;
	
	/// <summary>
	/// Explicitly initialized to null rather than to an empty string. A check with
	/// string.IsNullOrEmpty treats both the same, but a comparison with == "" is false while the
	/// field is still null.
	/// </summary>
	private string _userId = null;
	
	/// <summary>
	/// Both flags start false; the explicit initializers match the default value a bool field would
	/// get anyway.
	/// </summary>
	private bool g_b_Adv_Click_Done = false;
	private bool g_b_InterAdvDone = false;
	/// <summary>
	/// Starts at 0. It sits next to the rotation value for container40 and is kept per instance,
	/// not shared.
	/// </summary>
	int g_n_Container40_Dir = 0;
	/// <summary>
	/// Float that starts at 0. As a float it loses precision once its magnitude grows large, so a
	/// value that only ever grows will eventually stop changing visibly in small steps.
	/// </summary>
	float g_f_Container40_Rotation = 0f;
	/// <summary>
	/// Int that starts at 0. C# arithmetic is unchecked by default, so incrementing past
	/// 2,147,483,647 wraps to -2,147,483,648 instead of throwing an exception.
	/// </summary>
	int g_nTouchFreq = 0;
	/// <summary>
	/// Rect is a struct, so this field is never null. Before assignment its x, y, width and height
	/// are all 0.
	/// </summary>
	Rect rectContainer39;
	
	/// <summary>
	/// Private flag that starts false, declared without an explicit initializer.
	/// </summary>
	bool 	g_b_ADV_Trigger = false;
	
	/// <summary>
	/// Public and static, so any class can read or set it through iGUICode_World.g_bReqSave. Every
	/// instance sees the same value, and Unity does not save it with the scene, so it begins as
	/// false each time the static state is reset.
	/// </summary>
	public static bool g_bReqSave = false;
	
	/// <summary>
	/// The three private ints below all start at 0 and belong to this instance only.
	/// </summary>
	private int g_n_DailyReward_Stage = 0;
	/// <summary>
	/// Int that starts at 0. Like the other counters, it wraps to a negative value if it passes
	/// int.MaxValue under the default unchecked arithmetic.
	/// </summary>
	private int g_nCheck_Run = 0;
	/// <summary>
	/// Int that starts at 0. There are six static dictionaries, g_dic_Lang_0 to g_dic_Lang_5; this
	/// field is not tied to them by anything declared here.
	/// </summary>
	private int g_nLang = 0;
	
	/// <summary>
	/// Public AudioSource with no HideInInspector, so it appears in the Inspector and can be wired
	/// there. If nothing is assigned it stays null, and any call through it throws.
	/// </summary>
	public AudioSource bgmMusic;
	/// <summary>
	/// No initializer, so it starts at 0. That matches neither INTS_ADMOB (1) nor
	/// INTS_ALREADY_FINISH (2), so a comparison with either constant is false until a stage is
	/// assigned.
	/// </summary>
	int g_n_InterAdv_Stage;
	/// <summary>
	/// Also starts at 0, outside both declared stage values, for the same reason as
	/// g_n_InterAdv_Stage.
	/// </summary>
	int g_n_InterAdv_Chartboost_Stage;
	// Interstitial stages: 1 = an ad may be shown, 2 = one was shown too recently.
	const int INTS_ADMOB = 1;
	/// <summary>
	/// Consts are private by default and fixed at compile time. Changing one of these values
	/// changes every comparison that uses the name.
	/// </summary>
	const int INTS_ALREADY_FINISH = 2;
	
	/// <summary>
	/// Int without an initializer, so it starts at 0.
	/// </summary>
	int g_n_ForceClose;
	
	/// <summary>
	/// The three request counters below all start at 0 and are kept per instance.
	/// </summary>
	int g_n_Req_GPGS_Save = 0;
	/// <summary>
	/// Starts at 0. It is separate from g_n_Req_GPGS_Save, so the two values can differ at any
	/// moment.
	/// </summary>
	int g_n_Req_GPGS_Load = 0;
	/// <summary>
	/// Starts at 0 like the two request counters above it.
	/// </summary>
	int g_n_Gift_UploadReq = 0;
	
	/// <summary>
	/// Static slot that holds at most one iGUICode_World reference for the whole process. It is
	/// null until assigned. A later assignment from another instance overwrites it, and the stored
	/// reference remains even after that component is destroyed, unless code clears it.
	/// </summary>
	private static iGUICode_World instance;
	/// <summary>
	/// Int that starts at 0.
	/// </summary>
	private int g_n_InterAdType = 0;
	
	/// <summary>
	/// A 64-bit long, so it holds values up to 9,223,372,036,854,775,807 without the wrap-around
	/// that an int would hit above 2,147,483,647. It starts at 0.
	/// </summary>
	private long g_l_purchasedTimeLocal;
	/// <summary>
	/// No initializer, so it starts null. Unlike g_str_Daily_Remain_Time, it cannot be read for
	/// Length before a value is assigned.
	/// </summary>
	string g_str_purchasedProductID;
	
	/// <summary>
	/// Starts false. It is private and has no attribute, so Unity does not serialize it and it
	/// always begins at false.
	/// </summary>
	bool g_b_BillReady = false;
	
	/// <summary>
	/// Private GameObject with no SerializeField attribute, so Unity neither serializes it nor
	/// shows it in the Inspector. It stays null until code assigns it.
	/// </summary>
	GameObject 	gobjs_Car;
	
	/// <summary>
	/// The five ints below are private, start at 0, and are not serialized.
	/// </summary>
	int g_nSel = 0;
	/// <summary>
	/// Starts at 0 and is kept separately from g_nSel.
	/// </summary>
	int g_nSet_Disp = 0;
	/// <summary>
	/// The three g_nBuy ints are 32-bit. Any value above 2,147,483,647 wraps negative under default
	/// unchecked arithmetic; for example, 50,000 × 50,000 evaluated as int gives -1,794,967,296.
	/// </summary>
	int g_nBuy_Qty = 0;
	/// <summary>
	/// Starts at 0 and is subject to the same int range as g_nBuy_Qty.
	/// </summary>
	int g_nBuy_SinglePrice = 0;
	/// <summary>
	/// Starts at 0 and is subject to the same int range as the other g_nBuy fields.
	/// </summary>
	int g_nBuy_Amount = 0;
	
	/// <summary>
	/// Both flags start false and are not serialized.
	/// </summary>
	bool g_b_Disable_Admob = false;
	bool g_b_UDID = false;
	
	/// <summary>
	/// Int that starts at 0.
	/// </summary>
	int g_n_MoneyAdd_New = 0;
	/// <summary>
	/// The five strings below have no initializer, so each starts null, and calling a member such
	/// as Length on one before assignment throws a NullReferenceException.
	/// </summary>
	string g_str_LB_T_17_0;
	string g_str_LB_T_17_1;
	string g_str_LB_T_17_2;
	/// <summary>
	/// Starts null, like the other strings in this group.
	/// </summary>
	string g_str_dailyTime_0;
	string g_str_dailyTime_1;
	/// <summary>
	/// Initialized to an empty string rather than left null, so it can be read, measured or
	/// appended to before anything assigns it.
	/// </summary>
	string g_str_Daily_Remain_Time = "";
	
	/// <summary>
	/// Rect struct whose fields are all 0 until assigned. It holds a copy of a rectangle value, not
	/// a link to scrollView2.
	/// </summary>
	Rect g_rect_ScrollView2;
	/// <summary>
	/// Private flag that starts false.
	/// </summary>
	bool g_b_DynamCreate = false;
	/// <summary>
	/// The five public flags below have no HideInInspector, so they are shown in the Inspector and
	/// serialized. A value saved in the scene or prefab replaces the false initializer when the
	/// component loads.
	/// </summary>
	public bool g_b_Hide_Add_Button = false;
	public bool g_b_Hide_ADC_Button = false;
	public bool g_b_Hide_FB_Button = false;
	public bool g_b_Hide_Ranking = false;
	public bool g_b_Hide_Game_FB = false;
		
	/// <summary>
	/// Public and serialized like the flags above, so the false initializer applies only when no
	/// saved value exists.
	/// </summary>
	public bool g_b_Disable_Coins = false;
	/// <summary>
	/// Public and serialized, so a saved value overrides the 0 initializer. The value 0 is also
	/// SELPID_Google, one of the platform constants declared below.
	/// </summary>
	public int g_n_PlatformID = 0;
	// Platform ids (XML_DB.g_nSel_PlatformID): store links and billing exist for 0, 2 and 4.
	const int SELPID_Google = 0;
	/// <summary>
	/// SELPID_China, SELPID_WP and SELPID_Samsung are declared here, but their values 1, 3 and 5
	/// are outside the platforms listed in the comment above.
	/// </summary>
	const int SELPID_China = 1;
	const int SELPID_iOS = 2;
	const int SELPID_WP = 3;
	const int SELPID_Amazon = 4;
	const int SELPID_Samsung = 5;
	/// <summary>
	/// Public int, serialized and shown in the Inspector. It starts at 0 unless a saved value
	/// replaces it.
	/// </summary>
	public int g_n_NetVersion = 0;
	
	/// <summary>
	/// The three UI counters below start at 0 and are not serialized, so they reset whenever a new
	/// component instance is created.
	/// </summary>
	int g_n_OneByFrame_Start = 0;
	/// <summary>
	/// Starts at 0 and is kept separately from g_n_UI_CreateTypeCount.
	/// </summary>
	int g_n_UI_CreateCount = 0;
	int g_n_UI_CreateTypeCount = 0;
	
	/// <summary>
	/// Int that starts at 0.
	/// </summary>
	int g_nTrackStart = 0;
	
	/// <summary>
	/// Int that starts at 0. Like the other ints here, it wraps negative if it is incremented past
	/// int.MaxValue.
	/// </summary>
	int g_n_DeviceID_TimeCount = 0;
	
	/// <summary>
	/// The four rank arrays below are allocated at once with length 10, so the arrays themselves
	/// are never null, but every element is null until filled. Only indexes 0 to 9 are valid in
	/// each; index 10 throws an IndexOutOfRangeException.
	/// </summary>
	iGUILabel[] g_rank_iGUI_Num = new iGUILabel[10];
	iGUILabel[] g_rank_iGUI_Name = new iGUILabel[10];
	iGUILabel[] g_rank_iGUI_Value = new iGUILabel[10];
	/// <summary>
	/// Same length as the three label arrays above, so one index from 0 to 9 is in range for all
	/// four.
	/// </summary>
	iGUIImage[] g_rank_iGUImage = new iGUIImage[10];
	
	/// <summary>
	/// Int that starts at 0.
	/// </summary>
	int g_nItemTypeSel = 0;
	/// <summary>
	/// Flag that starts false.
	/// </summary>
	bool g_b_AddValueNow = false;
	
	/// <summary>
	/// Both fields below are private and start from their initializers each time an instance is
	/// created.
	/// </summary>
	int 	g_CMobile_nStage = 0;
	/// <summary>
	/// Float that starts at 3.0. Its initializer is the only nonzero numeric starting value among
	/// this component's fields.
	/// </summary>
	float 	g_CMobile_fTime = 3.0f;
	
	/// <summary>
	/// Int that starts at 0 and is kept separately from g_n_UI_CreateCount.
	/// </summary>
	int 	g_nCreateCount = 0;
	
	/// <summary>
	/// Flag that starts false, separate from g_b_Adv_Click_Done declared near the top.
	/// </summary>
	bool g_b_Adv_Click_Down = false;
	
	/// <summary>
	/// Texture2D reference that is null until assigned. It is private and has no SerializeField, so
	/// it is never loaded from the scene.
	/// </summary>
	Texture2D Texx2D;
	
	/// <summary>
	/// Both arrays below are allocated with 32 slots, so indexes 0 to 31 are valid. Every slot
	/// starts null, and index 32 or higher throws an IndexOutOfRangeException.
	/// </summary>
	iGUILabel[] g_bank_igui_label = new iGUILabel[32];
	iGUIButton[] g_bank_igui_btn = new iGUIButton[32];

	/// <summary>
	/// The three lists below are created empty rather than left null, so Add and Count work
	/// immediately. Clear empties a list without replacing it.
	/// </summary>
	List<iGUILabel> g_lis_igui_lbl = new List<iGUILabel>();
	List<iGUIButton> g_lis_igui_btn = new List<iGUIButton>();
	List<iGUIContainer> g_lis_igui_container = new List<iGUIContainer>();

	/// <summary>
	/// The two selection ints below both start at 0.
	/// </summary>
	int g_n_WeaponDeal_Sel_One = 0;
	int g_n_WeaponDeal_Sel_Two = 0;
	
	/// <summary>
	/// Int that starts at 0.
	/// </summary>
	int g_n_Go2_MultiMode = 0;
	
	/// <summary>
	/// Created empty and never null at start. Its element type clsRankData is used here without any
	/// detail of its members.
	/// </summary>
	List<clsRankData> lis_RankData = new List<clsRankData>();
	
	/// <summary>
	/// Created empty, holding clsLang items. It is per instance, unlike the static g_dic_Lang
	/// dictionaries below.
	/// </summary>
	List<clsLang> g_lis_Lang = new List<clsLang>();

	/// <summary>
	/// The six dictionaries below are static, so all instances share them. None has an initializer,
	/// so each is null until assigned, and a lookup or Add on one before that throws a
	/// NullReferenceException. Once created, a lookup with a missing key through the indexer throws
	/// KeyNotFoundException, while TryGetValue returns false.
	/// </summary>
	private static Dictionary<string, int> g_dic_Lang_0;
	private static Dictionary<string, int> g_dic_Lang_1;
	private static Dictionary<string, int> g_dic_Lang_2;
	private static Dictionary<string, int> g_dic_Lang_3;
	private static Dictionary<string, int> g_dic_Lang_4;
	/// <summary>
	/// Last of the six static string-to-int maps. It follows the same null-until-assigned and
	/// missing-key rules as g_dic_Lang_0.
	/// </summary>
	private static Dictionary<string, int> g_dic_Lang_5;
}
