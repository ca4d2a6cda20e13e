/*
 * Builds three shared StaticFingerPose instances, Idle, Fist and Point, once, by calling SetPose
 * for finger nodes of both hands with a fixed float3 and floatQ for each node. All three are
 * filled inside the static constructor, so none of the fields can be read before its calls have
 * run. Because the fields are readonly, they cannot be replaced afterwards. Each pose receives the
 * same 48 nodes in the same order: 24 for the left hand, then the matching 24 for the right. Every
 * reader shares the same three instances, so a change made to one is seen everywhere that field is
 * used.
 */
using Elements.Core;
using Renderite.Shared;

namespace FenrefenEngine;

/// <summary>
/// Static finger poses for both hands: a relaxed idle hand, a closed fist and a pointing hand.
/// </summary>
public static class FingerPosePresets
{
	/// <summary>
	/// Relaxed idle hand.
	/// </summary>
	public static readonly StaticFingerPose Idle;

	/// <summary>
	/// Closed fist.
	/// </summary>
	public static readonly StaticFingerPose Fist;

	/// <summary>
	/// Pointing hand.
	/// </summary>
	public static readonly StaticFingerPose Point;

	/// <summary>
	/// The runtime runs this once, before the first access to Idle, Fist or Point. If any call in
	/// it throws, the class stays unusable and every later access throws
	/// TypeInitializationException rather than retrying. Each block assigns its field before making
	/// SetPose calls on it, because calling SetPose on the still-null field would throw a
	/// NullReferenceException.
	/// </summary>
	static FingerPosePresets()
	{
		// --- IDLE ---
		Idle = new StaticFingerPose();
		// Within each hand the order is the same: Pinky1 to Pinky4, Ring1 to Ring5, Middle1 to
		// Middle5, Index1 to Index5, Thumb1 to Thumb4, then Tip. That gives 4+5+5+5+4+1 = 24
		// nodes, and each node appears once per pose. The floatQ values are unit length; for Ring1
		// below, 0.0782² + 0.0816² + 0.1386² + 0.9839² ≈ 1.000.
		Idle.SetPose(BodyNode.LeftHandPinky1, new float3(0.032114964f, -0.013815194f, 0.025049219f), new floatQ(0.27903825f, -0.35667107f, 0.5716526f, -0.6842053f));
		Idle.SetPose(BodyNode.LeftHandPinky2, new float3(0.06472655f, -0.014863592f, 0.04888261f), new floatQ(-0.19714294f, 0.27205768f, -0.6480588f, 0.68347573f));
		Idle.SetPose(BodyNode.LeftHandPinky3, new float3(0.085127905f, -0.0175668f, 0.074058294f), new floatQ(0.2759179f, -0.3647225f, 0.6079112f, -0.64906913f));
		// This node's floatQ is Pinky3's with all four components negated, for example 0.2759
		// becoming -0.2759 and -0.6491 becoming 0.6491. The closing node of a chain often repeats
		// the previous node's floatQ in this way, either exactly or negated.
		Idle.SetPose(BodyNode.LeftHandPinky4, new float3(0.10977111f, -0.020164132f, 0.09177886f), new floatQ(-0.27591783f, 0.36472252f, -0.6079112f, 0.6490691f));
		// Along the Idle ring chain, z keeps rising from 0.0150 through 0.0867, 0.1302 and 0.1583
		// to 0.1804. Fist reverses that pattern.
		Idle.SetPose(BodyNode.LeftHandRing1, new float3(0.026866147f, 0.000632452f, 0.015001934f), new floatQ(-0.078234985f, 0.08158678f, 0.1385611f, 0.98388195f));
		Idle.SetPose(BodyNode.LeftHandRing2, new float3(0.03552094f, 0.018421926f, 0.086695716f), new floatQ(-0.04951689f, -0.044297803f, -0.12382177f, -0.99007773f));
		Idle.SetPose(BodyNode.LeftHandRing3, new float3(0.039913304f, 0.014596581f, 0.13023789f), new floatQ(-0.09054808f, -0.05826731f, -0.07661092f, -0.9912299f));
		Idle.SetPose(BodyNode.LeftHandRing4, new float3(0.04362595f, 0.00970161f, 0.15826792f), new floatQ(-0.11424534f, -0.0379187f, -0.070717074f, -0.9902068f));
		// This floatQ matches Ring4's to about seven decimal places. Only the float3 moves the
		// chain further out.
		Idle.SetPose(BodyNode.LeftHandRing5, new float3(0.045708552f, 0.004660368f, 0.1804279f), new floatQ(-0.11424534f, -0.03791874f, -0.07071708f, -0.99020666f));
		Idle.SetPose(BodyNode.LeftHandMiddle1, new float3(0.007119526f, 0.0021774252f, 0.016318731f), new floatQ(-0.101975575f, 0.012416848f, -0.0062540215f, 0.9946898f));
		Idle.SetPose(BodyNode.LeftHandMiddle2, new float3(0.007958223f, 0.015812714f, 0.085955404f), new floatQ(-0.021931179f, 0.02829326f, -0.16934969f, -0.98490566f));
		Idle.SetPose(BodyNode.LeftHandMiddle3, new float3(0.005875932f, 0.013537288f, 0.12895343f), new floatQ(-0.14726357f, -0.008155652f, -0.15507816f, -0.9768304f));
		Idle.SetPose(BodyNode.LeftHandMiddle4, new float3(0.007925333f, 0.0040506124f, 0.16077219f), new floatQ(-0.19537397f, 0.00020374882f, -0.15417777f, -0.9685341f));
		// Unlike the other chain ends, Middle5's floatQ differs from Middle4's: -0.2341 against
		// -0.1954 in the first component. An edit to one of these nodes is therefore not repeated
		// automatically on the other.
		Idle.SetPose(BodyNode.LeftHandMiddle5, new float3(0.009474924f, -0.005749941f, 0.18468782f), new floatQ(-0.23407964f, -0.00598288f, -0.15406176f, -0.95991457f));
		Idle.SetPose(BodyNode.LeftHandIndex1, new float3(-0.006545117f, 0.0005134335f, 0.016347691f), new floatQ(-0.0803036f, -0.052303787f, 0.043042615f, 0.9944662f));
		Idle.SetPose(BodyNode.LeftHandIndex2, new float3(-0.0144026885f, 0.008917116f, 0.08123935f), new floatQ(-0.05435912f, 0.099860825f, -0.16207728f, -0.9802061f));
		Idle.SetPose(BodyNode.LeftHandIndex3, new float3(-0.021652648f, 0.003262639f, 0.12088381f), new floatQ(-0.16581841f, 0.080944f, -0.17411849f, -0.9672824f));
		Idle.SetPose(BodyNode.LeftHandIndex4, new float3(-0.02449421f, -0.0067691803f, 0.14767332f), new floatQ(-0.28148022f, 0.072037935f, -0.18077147f, -0.93962806f));
		Idle.SetPose(BodyNode.LeftHandIndex5, new float3(-0.025248077f, -0.019218326f, 0.16631646f), new floatQ(-0.28148016f, 0.07203797f, -0.18077146f, -0.9396281f));
		// The thumb chain has only four numbered nodes. The node named LeftHandTip that follows
		// completes it.
		Idle.SetPose(BodyNode.LeftHandThumb1, new float3(-0.018981365f, -0.0024781534f, 0.01521358f), new floatQ(-0.034600668f, -0.114388935f, 0.15665136f, 0.98039705f));
		Idle.SetPose(BodyNode.LeftHandThumb2, new float3(-0.03322176f, -0.0032678149f, 0.07651995f), new floatQ(-0.06295043f, 0.16357478f, -0.25207797f, -0.9517022f));
		Idle.SetPose(BodyNode.LeftHandThumb3, new float3(-0.041671474f, -0.009380937f, 0.10488309f), new floatQ(-0.21643831f, 0.12078378f, -0.27558473f, -0.9287727f));
		Idle.SetPose(BodyNode.LeftHandThumb4, new float3(-0.04358247f, -0.017903566f, 0.12083498f), new floatQ(-0.2743513f, 0.15363924f, -0.26272792f, -0.9121953f));
		// This floatQ matches Thumb4's apart from the last digit, as Index5 does with Index4
		// above.
		Idle.SetPose(BodyNode.LeftHandTip, new float3(-0.046035293f, -0.02837658f, 0.13528991f), new floatQ(-0.27435127f, 0.15363923f, -0.26272795f, -0.9121953f));
		// The right-hand calls repeat the left-hand order. Each float3 is close to the left one
		// with x negated, for example Pinky1 going from 0.03211, -0.01382, 0.02505 to -0.03275,
		// -0.01422, 0.02506. The values are near but not exact mirrors, so each hand has to be
		// edited on its own.
		Idle.SetPose(BodyNode.RightHandPinky1, new float3(-0.032747645f, -0.014222979f, 0.02505552f), new floatQ(0.26789832f, 0.3524874f, -0.58295935f, -0.68127936f));
		Idle.SetPose(BodyNode.RightHandPinky2, new float3(-0.06477464f, -0.016079383f, 0.049621053f), new floatQ(-0.17208317f, -0.25975865f, 0.6496945f, 0.69340456f));
		Idle.SetPose(BodyNode.RightHandPinky3, new float3(-0.083759174f, -0.019294739f, 0.075823866f), new floatQ(-0.24061818f, -0.33929846f, 0.61731255f, 0.6677608f));
		Idle.SetPose(BodyNode.RightHandPinky4, new float3(-0.10661364f, -0.022266746f, 0.09574591f), new floatQ(-0.24061815f, -0.33929846f, 0.61731255f, 0.6677609f));
		// For floatQ the right-hand value is close to the left with the first and fourth
		// components negated. Ring1 shows this: -0.0782, 0.0816, 0.1386, 0.9839 becomes 0.0775,
		// 0.0813, 0.1385, -0.9840. Pinky1 instead shows the second and third components negated,
		// which is the same pattern with all four signs flipped.
		Idle.SetPose(BodyNode.RightHandRing1, new float3(-0.026866153f, 0.00063245f, 0.015001944f), new floatQ(0.07749181f, 0.08134778f, 0.13846457f, -0.9839742f));
		Idle.SetPose(BodyNode.RightHandRing2, new float3(-0.035505224f, 0.018309893f, 0.08672529f), new floatQ(0.055702735f, -0.04241033f, -0.121478446f, 0.99012196f));
		Idle.SetPose(BodyNode.RightHandRing3, new float3(-0.039789163f, 0.01391685f, 0.13022469f), new floatQ(0.113620095f, -0.05884121f, -0.0754011f, 0.9889099f));
		Idle.SetPose(BodyNode.RightHandRing4, new float3(-0.043620188f, 0.0077228546f, 0.15798062f), new floatQ(0.1458252f, -0.04010107f, -0.06851033f, 0.9861202f));
		Idle.SetPose(BodyNode.RightHandRing5, new float3(-0.045881294f, 0.0012847185f, 0.17975795f), new floatQ(0.14582519f, -0.04010112f, -0.06851033f, 0.9861203f));
		Idle.SetPose(BodyNode.RightHandMiddle1, new float3(-0.0071195387f, 0.0021773104f, 0.016318731f), new floatQ(0.10365219f, 0.012517784f, -0.0062292945f, -0.99451536f));
		Idle.SetPose(BodyNode.RightHandMiddle2, new float3(-0.007973376f, 0.016047278f, 0.085908964f), new floatQ(0.031353656f, 0.021133391f, -0.1680567f, 0.98505193f));
		Idle.SetPose(BodyNode.RightHandMiddle3, new float3(-0.0066327956f, 0.013078213f, 0.1288943f), new floatQ(0.16879009f, -0.016700286f, -0.15316582f, 0.9735355f));
		Idle.SetPose(BodyNode.RightHandMiddle4, new float3(-0.009434605f, 0.0023156404f, 0.16024621f), new floatQ(0.24419676f, -0.016012125f, -0.15098418f, 0.95776576f));
		Idle.SetPose(BodyNode.RightHandMiddle5, new float3(-0.0121380035f, -0.009670734f, 0.18303739f), new floatQ(0.28243104f, -0.022057567f, -0.15022011f, 0.9471958f));
		Idle.SetPose(BodyNode.RightHandIndex1, new float3(0.0065451185f, 0.00051343645f, 0.016347695f), new floatQ(0.081733055f, -0.052710798f, 0.047065213f, -0.994146f));
		Idle.SetPose(BodyNode.RightHandIndex2, new float3(0.014490828f, 0.0090670725f, 0.081209116f), new floatQ(0.06745499f, 0.088334866f, -0.1750841f, 0.9782599f));
		Idle.SetPose(BodyNode.RightHandIndex3, new float3(0.020563135f, 0.0024371147f, 0.12090023f), new floatQ(0.19286993f, 0.065328054f, -0.18660586f, 0.96109915f));
		Idle.SetPose(BodyNode.RightHandIndex4, new float3(0.022103736f, -0.008921146f, 0.1472631f), new floatQ(0.32311887f, 0.051316313f, -0.19176209f, 0.92530435f));
		// Right Index5 repeats Index4's floatQ to about seven digits, matching the left-hand
		// Index4 and Index5 pair.
		Idle.SetPose(BodyNode.RightHandIndex5, new float3(0.021454168f, -0.022775173f, 0.16489148f), new floatQ(0.3231189f, 0.051316313f, -0.19176205f, 0.92530435f));
		Idle.SetPose(BodyNode.RightHandThumb1, new float3(0.01898137f, -0.0024781493f, 0.015213581f), new floatQ(0.02579043f, -0.11239051f, 0.1609593f, -0.9802017f));
		Idle.SetPose(BodyNode.RightHandThumb2, new float3(0.032782484f, -0.004373392f, 0.07659627f), new floatQ(0.07509767f, 0.14515463f, -0.25997773f, 0.9516839f));
		Idle.SetPose(BodyNode.RightHandThumb3, new float3(0.039951764f, -0.01097393f, 0.10520153f), new floatQ(0.23698953f, 0.0987691f, -0.28174534f, 0.9245f));
		Idle.SetPose(BodyNode.RightHandThumb4, new float3(0.040844504f, -0.019955635f, 0.120990306f), new floatQ(0.3220941f, 0.1215931f, -0.26720595f, 0.90003973f));
		// The Idle pose is complete once this last right-hand node is set. Fist and Point are then
		// built with the same sequence of calls.
		Idle.SetPose(BodyNode.RightHandTip, new float3(0.04168672f, -0.031573057f, 0.13473694f), new floatQ(0.32209414f, 0.12159315f, -0.26720595f, 0.9000397f));

		// --- FIST ---
		Fist = new StaticFingerPose();
		// Fist sets the same 48 nodes in the same order as Idle, with different values. The first
		// nodes of each chain (Ring1, Middle1, Index1, Thumb1) keep float3 values close to Idle's.
		// Most of the change is in the later nodes of each chain.
		Fist.SetPose(BodyNode.LeftHandPinky1, new float3(0.026763892f, -0.0063486164f, 0.01744702f), new floatQ(0.26891267f, -0.42705113f, 0.4962459f, -0.70643705f));
		Fist.SetPose(BodyNode.LeftHandPinky2, new float3(0.06192772f, -0.008122697f, 0.037271187f), new floatQ(-0.0299031f, 0.10131291f, -0.59843856f, 0.7941744f));
		Fist.SetPose(BodyNode.LeftHandPinky3, new float3(0.06832408f, -0.0105211735f, 0.06906241f), new floatQ(-0.2432386f, 0.1075707f, 0.5974826f, -0.7564906f));
		Fist.SetPose(BodyNode.LeftHandPinky4, new float3(0.0545115f, -0.017816544f, 0.095216505f), new floatQ(-0.24323854f, 0.10757066f, 0.5974827f, -0.75649065f));
		Fist.SetPose(BodyNode.LeftHandRing1, new float3(0.02152614f, 0.003795074f, 0.012808277f), new floatQ(-0.026341768f, 0.08023323f, 0.14190729f, 0.9862713f));
		// In Fist the ring chain's z goes 0.0128, 0.0858, 0.0917, then falls back to 0.0637 and
		// 0.0640. At the same time y drops from 0.0141 to -0.0282 and -0.0244.
		Fist.SetPose(BodyNode.LeftHandRing2, new float3(0.031072546f, 0.014069826f, 0.08584704f), new floatQ(-0.65643066f, -0.041254308f, -0.085990064f, -0.7483333f));
		// This floatQ's first component is about -0.993, so nearly all of its length sits in that
		// component. Compare Idle's Ring3, where about -0.991 sits in the fourth.
		Fist.SetPose(BodyNode.LeftHandRing3, new float3(0.038632516f, -0.02815175f, 0.09168206f), new floatQ(-0.99288625f, -0.098439865f, -0.019689739f, 0.06402316f));
		Fist.SetPose(BodyNode.LeftHandRing4, new float3(0.03938142f, -0.024447203f, 0.06365971f), new floatQ(-0.6972107f, -0.08586568f, 0.05203204f, 0.70980066f));
		// Ring5's floatQ is Ring4's with every sign flipped: 0.6972 against -0.6972 and -0.7098
		// against 0.7098.
		Fist.SetPose(BodyNode.LeftHandRing5, new float3(0.034943886f, -0.0020633936f, 0.06395769f), new floatQ(0.6972108f, 0.08586566f, -0.05203202f, -0.70980054f));
		Fist.SetPose(BodyNode.LeftHandMiddle1, new float3(0.0068064122f, 0.005786924f, 0.01653391f), new floatQ(-0.044604156f, 0.011658788f, -0.030069094f, 0.9984841f));
		Fist.SetPose(BodyNode.LeftHandMiddle2, new float3(0.0076076197f, 0.011343788f, 0.08727571f), new floatQ(0.6538034f, 0.041070007f, 0.06577383f, 0.75268066f));
		Fist.SetPose(BodyNode.LeftHandMiddle3, new float3(0.013980356f, -0.030851126f, 0.0933844f), new floatQ(-0.99700874f, -0.07316653f, -0.01031061f, 0.022671701f));
		Fist.SetPose(BodyNode.LeftHandMiddle4, new float3(0.01455404f, -0.029297113f, 0.060159665f), new floatQ(-0.6387442f, -0.058438186f, 0.045063965f, 0.76587224f));
		// As in Idle, Middle5's floatQ is not an exact copy of Middle4's. The closest match is the
		// negation of Middle4, with 0.6075 against -0.6387.
		Fist.SetPose(BodyNode.LeftHandMiddle5, new float3(0.010745675f, -0.004100561f, 0.06474727f), new floatQ(0.60749865f, 0.0565829f, -0.047372527f, -0.7908854f));
		Fist.SetPose(BodyNode.LeftHandIndex1, new float3(-0.006858267f, 0.004123045f, 0.016562855f), new floatQ(-0.013118888f, -0.045193814f, 0.011488465f, 0.998826f));
		Fist.SetPose(BodyNode.LeftHandIndex2, new float3(-0.013476995f, 0.003979577f, 0.08213312f), new floatQ(-0.63827336f, 0.015155507f, -0.09480049f, -0.76379985f));
		Fist.SetPose(BodyNode.LeftHandIndex3, new float3(-0.009529918f, -0.035460234f, 0.08958446f), new floatQ(-0.99475336f, -0.06331103f, -0.07434321f, -0.03050795f));
		Fist.SetPose(BodyNode.LeftHandIndex4, new float3(-0.005206241f, -0.036921382f, 0.06146362f), new floatQ(-0.6478517f, -0.094741255f, 0.0058441795f, 0.7558296f));
		// Index5 is the exact negation of Index4 to about seven digits, as Ring5 is of Ring4
		// above.
		Fist.SetPose(BodyNode.LeftHandIndex5, new float3(-0.0085884165f, -0.014979601f, 0.06466259f), new floatQ(0.64785177f, 0.09474128f, -0.005844188f, -0.75582945f));
		Fist.SetPose(BodyNode.LeftHandThumb1, new float3(-0.019290796f, 0.0010885983f, 0.015426192f), new floatQ(0.02653118f, -0.12396325f, 0.12497428f, 0.9840278f));
		Fist.SetPose(BodyNode.LeftHandThumb2, new float3(-0.033806834f, -0.0069735213f, 0.076140136f), new floatQ(-0.5812628f, 0.030625414f, -0.14322409f, -0.8004265f));
		Fist.SetPose(BodyNode.LeftHandThumb3, new float3(-0.030296907f, -0.035037875f, 0.085772604f), new floatQ(-0.9788216f, -0.06903386f, -0.12256045f, -0.14873403f));
		Fist.SetPose(BodyNode.LeftHandThumb4, new float3(-0.025613647f, -0.039969206f, 0.069127135f), new floatQ(-0.7693869f, -0.14622758f, -0.03941031f, 0.6205709f));
		// LeftHandTip uses the same floatQ as Thumb4 and only a different float3.
		Fist.SetPose(BodyNode.LeftHandTip, new float3(-0.027790949f, -0.022555828f, 0.065042846f), new floatQ(-0.7693869f, -0.14622758f, -0.03941031f, 0.6205709f));
		// The right-hand Fist values follow the same near-mirror rule as in Idle. Pinky1's x is
		// 0.02676 on the left and -0.02793 here, and its floatQ is close to the left one with the
		// second and third components negated.
		Fist.SetPose(BodyNode.RightHandPinky1, new float3(-0.027928837f, -0.0065499977f, 0.018533913f), new floatQ(0.25109518f, 0.41529992f, -0.5051993f, -0.71361816f));
		Fist.SetPose(BodyNode.RightHandPinky2, new float3(-0.062129922f, -0.00902483f, 0.039906792f), new floatQ(-0.009018947f, -0.08332496f, 0.6021248f, 0.7939908f));
		Fist.SetPose(BodyNode.RightHandPinky3, new float3(-0.06678565f, -0.011821985f, 0.07196686f), new floatQ(0.20381555f, 0.07913755f, 0.6027624f, 0.7673814f));
		Fist.SetPose(BodyNode.RightHandPinky4, new float3(-0.055600565f, -0.018444896f, 0.09951828f), new floatQ(0.20381561f, 0.07913753f, 0.6027624f, 0.7673813f));
		Fist.SetPose(BodyNode.RightHandRing1, new float3(-0.021514188f, 0.0038021517f, 0.012803375f), new floatQ(0.026214743f, 0.080225475f, 0.14191456f, -0.9862743f));
		Fist.SetPose(BodyNode.RightHandRing2, new float3(-0.03106215f, 0.014058205f, 0.085844465f), new floatQ(0.66164654f, -0.04163931f, -0.085522085f, 0.74375814f));
		// RightHandRing3 mirrors the left Ring3 with the first and fourth components negated:
		// -0.9929 becomes 0.9920, and 0.0640 becomes -0.0764.
		Fist.SetPose(BodyNode.RightHandRing3, new float3(-0.038642187f, -0.028236508f, 0.09108152f), new floatQ(0.99204785f, -0.09829777f, -0.018667007f, -0.07635586f));
		Fist.SetPose(BodyNode.RightHandRing4, new float3(-0.039264888f, -0.02384913f, 0.063155666f), new floatQ(0.6886448f, -0.08510799f, 0.052603662f, -0.71816283f));
		// This floatQ is the exact negation of Ring4's on this hand.
		Fist.SetPose(BodyNode.RightHandRing5, new float3(-0.03482183f, -0.0014804602f, 0.06400136f), new floatQ(-0.6886448f, 0.08510799f, -0.052603662f, 0.71816283f));
		Fist.SetPose(BodyNode.RightHandMiddle1, new float3(-0.006806411f, 0.005786925f, 0.016533913f), new floatQ(0.043970812f, 0.010536079f, -0.0280599f, -0.9985832f));
		Fist.SetPose(BodyNode.RightHandMiddle2, new float3(-0.007436211f, 0.01125816f, 0.0872841f), new floatQ(0.65961385f, -0.042108648f, -0.06782819f, 0.74735266f));
		Fist.SetPose(BodyNode.RightHandMiddle3, new float3(-0.014006828f, -0.030997515f, 0.09272742f), new floatQ(0.9966953f, -0.075386494f, -0.01097153f, -0.028200207f));
		Fist.SetPose(BodyNode.RightHandMiddle4, new float3(-0.014592892f, -0.029072523f, 0.059522375f), new floatQ(0.6343669f, -0.060378086f, 0.046287294f, -0.7692793f));
		Fist.SetPose(BodyNode.RightHandMiddle5, new float3(-0.01066705f, -0.0039459467f, 0.064386584f), new floatQ(-0.60298824f, 0.058472194f, -0.04867275f, 0.7941141f));
		Fist.SetPose(BodyNode.RightHandIndex1, new float3(0.0068582585f, 0.004123048f, 0.016562866f), new floatQ(0.011215502f, -0.04517185f, 0.011574637f, -0.9988492f));
		Fist.SetPose(BodyNode.RightHandIndex2, new float3(0.013470863f, 0.0037285234f, 0.082132846f), new floatQ(0.6472192f, 0.016161142f, -0.097422145f, 0.7558806f));
		Fist.SetPose(BodyNode.RightHandIndex3, new float3(0.009370286f, -0.03586018f, 0.08865387f), new floatQ(0.99477315f, -0.06460124f, -0.07686661f, 0.018566478f));
		Fist.SetPose(BodyNode.RightHandIndex4, new float3(0.0049451236f, -0.036629677f, 0.06052139f), new floatQ(0.638573f, -0.09755458f, 0.0053005847f, -0.7633346f));
		// Index5 again negates Index4 exactly, with the signs of 0.6386 and -0.7633 swapped.
		Fist.SetPose(BodyNode.RightHandIndex5, new float3(0.008437558f, -0.014785886f, 0.0642316f), new floatQ(-0.638573f, 0.09755457f, -0.00530056f, 0.7633345f));
		Fist.SetPose(BodyNode.RightHandThumb1, new float3(0.019294508f, 0.0011314582f, 0.015428751f), new floatQ(-0.030213088f, -0.12350305f, 0.122525044f, -0.9842875f));
		Fist.SetPose(BodyNode.RightHandThumb2, new float3(0.033720512f, -0.007342328f, 0.07610809f), new floatQ(0.6036873f, 0.02883644f, -0.14749046f, 0.7829283f));
		Fist.SetPose(BodyNode.RightHandThumb3, new float3(0.029749613f, -0.03583622f, 0.084157854f), new floatQ(0.98244506f, -0.073423475f, -0.123744294f, 0.118735366f));
		Fist.SetPose(BodyNode.RightHandThumb4, new float3(0.025065007f, -0.039703965f, 0.06723678f), new floatQ(0.7436073f, -0.1501721f, -0.036904518f, -0.6504881f));
		// The Fist pose ends with the same Tip-after-Thumb4 pairing as Idle. Here the floatQ
		// differs from Thumb4's only in the last digit.
		Fist.SetPose(BodyNode.RightHandTip, new float3(0.02759617f, -0.022073507f, 0.06451594f), new floatQ(0.7436072f, -0.15017207f, -0.03690451f, -0.650488f));

		// --- POINT ---
		Point = new StaticFingerPose();
		// Point again sets all 48 nodes in the fixed order. Its values are close to Idle's for
		// some chains and to Fist's for others. Compare Point against both presets before editing
		// a node.
		Point.SetPose(BodyNode.LeftHandPinky1, new float3(0.033600993f, -0.01439344f, 0.025046377f), new floatQ(0.25636783f, -0.34023267f, 0.59649837f, -0.68022573f));
		Point.SetPose(BodyNode.LeftHandPinky2, new float3(0.06466166f, -0.016701471f, 0.050786357f), new floatQ(-0.15362653f, 0.23709595f, -0.67092675f, 0.685596f));
		Point.SetPose(BodyNode.LeftHandPinky3, new float3(0.08193606f, -0.020196915f, 0.078112505f), new floatQ(0.21385513f, -0.31098184f, 0.644335f, -0.6651231f));
		Point.SetPose(BodyNode.LeftHandPinky4, new float3(0.10293405f, -0.0237391f, 0.099897526f), new floatQ(0.2138551f, -0.31098187f, 0.6443349f, -0.6651231f));
		// This float3 is exactly Idle's RightHandRing1 with x negated. Along the ring chain in
		// Point, z rises from 0.0150 through 0.0865, 0.1302 and 0.1586 to 0.1813, close to the
		// Idle values.
		Point.SetPose(BodyNode.LeftHandRing1, new float3(0.026866153f, 0.00063245f, 0.015001944f), new floatQ(-0.08293914f, 0.08309907f, 0.13916999f, 0.98328394f));
		Point.SetPose(BodyNode.LeftHandRing2, new float3(0.0356201f, 0.019130697f, 0.08650411f), new floatQ(-0.008851875f, -0.055882987f, -0.12756278f, -0.99021536f));
		Point.SetPose(BodyNode.LeftHandRing3, new float3(0.0405813f, 0.01898706f, 0.13015275f), new floatQ(0.039342433f, -0.052458536f, -0.08451118f, -0.99426264f));
		Point.SetPose(BodyNode.LeftHandRing4, new float3(0.043383762f, 0.021486282f, 0.15860151f), new floatQ(0.05077352f, -0.028587524f, -0.08423709f, -0.9947406f));
		Point.SetPose(BodyNode.LeftHandRing5, new float3(0.044486612f, 0.023901224f, 0.18126786f), new floatQ(0.050773527f, -0.028587425f, -0.084237106f, -0.99474066f));
		Point.SetPose(BodyNode.LeftHandMiddle1, new float3(0.006808147f, 0.0057980637f, 0.016532714f), new floatQ(-0.043969635f, 0.01003483f, -0.027008476f, 0.99861735f));
		// Point's middle chain is close to Fist's. The float3 here is 0.00736, 0.01127, 0.08728
		// against Fist's 0.00761, 0.01134, 0.08728.
		Point.SetPose(BodyNode.LeftHandMiddle2, new float3(0.0073618204f, 0.0112704905f, 0.08728336f), new floatQ(0.6592838f, 0.042034782f, 0.06872393f, 0.7475661f));
		Point.SetPose(BodyNode.LeftHandMiddle3, new float3(0.013977429f, -0.030973196f, 0.09276469f), new floatQ(-0.9966902f, -0.076169685f, -0.011768906f, 0.025851559f));
		Point.SetPose(BodyNode.LeftHandMiddle4, new float3(0.014626812f, -0.029199362f, 0.059552435f), new floatQ(-0.63685286f, -0.06154858f, 0.046534408f, 0.7671147f));
		Point.SetPose(BodyNode.LeftHandMiddle5, new float3(0.010647122f, -0.0040488243f, 0.06424561f), new floatQ(0.605559f, 0.05963187f, -0.0489666f, -0.7920509f));
		Point.SetPose(BodyNode.LeftHandIndex1, new float3(-0.0068574436f, 0.004113582f, 0.016562289f), new floatQ(-0.010514573f, -0.04517586f, 0.01163719f, 0.99885595f));
		Point.SetPose(BodyNode.LeftHandIndex2, new float3(-0.013469307f, 0.0036263508f, 0.0821316f), new floatQ(-0.6498949f, 0.016963035f, -0.098442435f, -0.75343084f));
		// Index3 is near Fist's Index3: -0.00934, -0.03601, 0.08837 here against -0.00953,
		// -0.03546, 0.08958 there.
		Point.SetPose(BodyNode.LeftHandIndex3, new float3(-0.00933965f, -0.036005735f, 0.08837085f), new floatQ(-0.99471647f, -0.06480217f, -0.07816573f, -0.015170314f));
		Point.SetPose(BodyNode.LeftHandIndex4, new float3(-0.0048533017f, -0.036576986f, 0.060242623f), new floatQ(-0.63610464f, -0.09870091f, 0.0046595642f, 0.7652499f));
		// Index5's floatQ is Index4's with every sign flipped, the same pairing used in Fist.
		Point.SetPose(BodyNode.LeftHandIndex5, new float3(-0.008374619f, -0.014760494f, 0.064083815f), new floatQ(0.63610464f, 0.09870089f, -0.0046595642f, -0.7652498f));
		Point.SetPose(BodyNode.LeftHandThumb1, new float3(-0.019290784f, 0.0010885998f, 0.0154262f), new floatQ(0.03020006f, -0.12334878f, 0.12168243f, 0.9844117f));
		Point.SetPose(BodyNode.LeftHandThumb2, new float3(-0.033707887f, -0.007369265f, 0.07610987f), new floatQ(-0.60526985f, 0.031662516f, -0.1498646f, -0.7811444f));
		Point.SetPose(BodyNode.LeftHandThumb3, new float3(-0.029765522f, -0.035905957f, 0.08403628f), new floatQ(-0.9820633f, -0.073042154f, -0.12761863f, -0.11802579f));
		// Thumb4 is near Fist's Thumb4. The first floatQ component is -0.7424 here against -0.7694
		// there.
		Point.SetPose(BodyNode.LeftHandThumb4, new float3(-0.024948519f, -0.039739132f, 0.06714166f), new floatQ(-0.74235684f, -0.15283704f, -0.038618293f, 0.6511957f));
		Point.SetPose(BodyNode.LeftHandTip, new float3(-0.027501903f, -0.022105932f, 0.064458735f), new floatQ(-0.7423569f, -0.15283707f, -0.038618367f, 0.65119565f));
		// The right-hand Point values keep the near-mirror rule. Pinky1 x is 0.03360 on the left
		// and -0.03162 here, so the two hands are again not exact copies.
		Point.SetPose(BodyNode.RightHandPinky1, new float3(-0.03162223f, -0.014554109f, 0.025093423f), new floatQ(0.27760482f, 0.37782785f, -0.5667739f, -0.6774578f));
		Point.SetPose(BodyNode.RightHandPinky2, new float3(-0.06502183f, -0.016661452f, 0.04773541f), new floatQ(-0.17150934f, -0.29727f, 0.59046423f, 0.7304569f));
		Point.SetPose(BodyNode.RightHandPinky3, new float3(-0.08572942f, -0.01992929f, 0.07259231f), new floatQ(-0.24174535f, -0.36540592f, 0.5562868f, 0.70610386f));
		Point.SetPose(BodyNode.RightHandPinky4, new float3(-0.10964336f, -0.021913886f, 0.09136019f), new floatQ(-0.24174534f, -0.36540586f, 0.5562868f, 0.70610386f));
		// RightHandRing1's float3 equals the left one with x negated, to within about 0.0000003.
		// Its floatQ is the left one with the first and fourth components negated.
		Point.SetPose(BodyNode.RightHandRing1, new float3(-0.026865827f, 0.00063264923f, 0.015001817f), new floatQ(0.082939364f, 0.08310015f, 0.1391706f, -0.98328376f));
		Point.SetPose(BodyNode.RightHandRing2, new float3(-0.03561996f, 0.019131076f, 0.086503826f), new floatQ(0.008862307f, -0.05589312f, -0.12755316f, 0.990216f));
		Point.SetPose(BodyNode.RightHandRing3, new float3(-0.040582184f, 0.018986464f, 0.13015242f), new floatQ(-0.039171144f, -0.052486837f, -0.08451327f, 0.9942677f));
		Point.SetPose(BodyNode.RightHandRing4, new float3(-0.04338714f, 0.02147615f, 0.1586017f), new floatQ(-0.05047668f, -0.02863526f, -0.08422817f, 0.99475515f));
		// Ring5's floatQ matches Ring4's on this hand to about eight digits.
		Point.SetPose(BodyNode.RightHandRing5, new float3(-0.04449318f, 0.02387786f, 0.18126939f), new floatQ(-0.050476678f, -0.02863526f, -0.084228165f, 0.99475515f));
		Point.SetPose(BodyNode.RightHandMiddle1, new float3(-0.006807493f, 0.0057956637f, 0.01653316f), new floatQ(0.04395011f, 0.010196967f, -0.02735614f, -0.9986071f));
		Point.SetPose(BodyNode.RightHandMiddle2, new float3(-0.007385778f, 0.011264847f, 0.08728394f), new floatQ(0.6595305f, -0.042080764f, -0.06839869f, 0.7473757f));
		Point.SetPose(BodyNode.RightHandMiddle3, new float3(-0.013986606f, -0.03098476f, 0.092736855f), new floatQ(0.99668515f, -0.07589548f, -0.011453964f, -0.026971798f));
		Point.SetPose(BodyNode.RightHandMiddle4, new float3(-0.014609956f, -0.029138446f, 0.059528053f), new floatQ(0.6356131f, -0.061103f, 0.046482038f, -0.7681809f));
		Point.SetPose(BodyNode.RightHandMiddle5, new float3(-0.010649387f, -0.004000783f, 0.064305745f), new floatQ(-0.6042775f, 0.05918864f, -0.04889639f, 0.7930667f));
		Point.SetPose(BodyNode.RightHandIndex1, new float3(0.006850621f, 0.0040349257f, 0.016557602f), new floatQ(0.012150242f, -0.04529669f, 0.011846474f, -0.9988294f));
		Point.SetPose(BodyNode.RightHandIndex2, new float3(0.013480601f, 0.003761363f, 0.082126394f), new floatQ(0.6374511f, 0.019424966f, -0.0971451f, 0.7640953f));
		Point.SetPose(BodyNode.RightHandIndex3, new float3(0.009682017f, -0.03568828f, 0.08965201f), new floatQ(0.99428594f, -0.06177562f, -0.07935155f, 0.035814147f));
		Point.SetPose(BodyNode.RightHandIndex4, new float3(0.005059295f, -0.037438393f, 0.061588902f), new floatQ(0.6555053f, -0.097631775f, 0.0012729878f, -0.748852f));
		// Index5's floatQ negates Index4's, as on the left hand.
		Point.SetPose(BodyNode.RightHandIndex5, new float3(0.00837657f, -0.01542294f, 0.06431539f), new floatQ(-0.65550524f, 0.097631775f, -0.0012729963f, 0.748852f));
		Point.SetPose(BodyNode.RightHandThumb1, new float3(0.019294506f, 0.001131458f, 0.015428751f), new floatQ(-0.03098947f, -0.12337242f, 0.121821426f, -0.984367f));
		Point.SetPose(BodyNode.RightHandThumb2, new float3(0.03369978f, -0.0074260226f, 0.07610121f), new floatQ(0.60872746f, 0.029100858f, -0.14889127f, 0.7787397f));
		Point.SetPose(BodyNode.RightHandThumb3, new float3(0.02963865f, -0.03600812f, 0.083785035f), new floatQ(0.9830136f, -0.07424014f, -0.12484123f, 0.112194136f));
		Point.SetPose(BodyNode.RightHandThumb4, new float3(0.024926573f, -0.039640546f, 0.06681927f), new floatQ(0.73772234f, -0.15155192f, -0.03676942f, -0.6568454f));
		// This is the last node of the last pose. When the constructor returns, all three fields
		// hold their fully set instances.
		Point.SetPose(BodyNode.RightHandTip, new float3(0.027536338f, -0.021977782f, 0.064397685f), new floatQ(0.7377223f, -0.15155192f, -0.036769412f, -0.6568454f));
	}
}
