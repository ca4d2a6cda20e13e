/// <summary>
/// Names ten body areas, each split into right and left.
/// </summary>
public enum OWOMuscles
{
	Pectoral_R,
	Pectoral_L,
	Abdominal_R,
	Abdominal_L,
	Arm_R,
	Arm_L,
	Dorsal_R,
	Dorsal_L,
	Lumbar_R,
	Lumbar_L
}
