// Replacement for Elements.Assets' BoneBinding: up to four bone weights of one vertex.
using System;

namespace Elements.Assets
{
	/// <summary>
	/// A slot with a negative bone index is unused.
	/// </summary>
	public struct BoneBinding
	{
		public int boneIndex0;
		public int boneIndex1;
		public int boneIndex2;
		public int boneIndex3;

		public float weight0;
		public float weight1;
		public float weight2;
		public float weight3;

		public static readonly BoneBinding Empty = new BoneBinding { boneIndex0 = -1, boneIndex1 = -1, boneIndex2 = -1, boneIndex3 = -1 };

		public float TotalWeight => weight0 + weight1 + weight2 + weight3;

		public void GetBinding(int slot, out int boneIndex, out float weight)
		{
			switch (slot)
			{
				case 0: boneIndex = boneIndex0; weight = weight0; break;
				case 1: boneIndex = boneIndex1; weight = weight1; break;
				case 2: boneIndex = boneIndex2; weight = weight2; break;
				case 3: boneIndex = boneIndex3; weight = weight3; break;
				default: throw new ArgumentOutOfRangeException(nameof(slot));
			}
		}

		public void SetBinding(int slot, int boneIndex, float weight)
		{
			switch (slot)
			{
				case 0: boneIndex0 = boneIndex; weight0 = weight; break;
				case 1: boneIndex1 = boneIndex; weight1 = weight; break;
				case 2: boneIndex2 = boneIndex; weight2 = weight; break;
				case 3: boneIndex3 = boneIndex; weight3 = weight; break;
				default: throw new ArgumentOutOfRangeException(nameof(slot));
			}
		}

		public float GetWeight(int slot)
		{
			GetBinding(slot, out _, out float weight);
			return weight;
		}

		/// <summary>
		/// The slot that binds the bone, or -1.
		/// </summary>
		public int FindBindingIndexForBone(int boneIndex)
		{
			for (int slot = 0; slot < 4; slot++)
			{
				GetBinding(slot, out int index, out _);
				if (index == boneIndex)
				{
					return slot;
				}
			}
			return -1;
		}

		/// <summary>
		/// Orders the slots by weight, heaviest first.
		/// </summary>
		public void Sort()
		{
			Span<int> indices = stackalloc int[4];
			Span<float> weights = stackalloc float[4];
			for (int slot = 0; slot < 4; slot++)
			{
				GetBinding(slot, out indices[slot], out weights[slot]);
			}
			for (int i = 1; i < 4; i++)
			{
				for (int j = i; j > 0 && weights[j] > weights[j - 1]; j--)
				{
					(weights[j], weights[j - 1]) = (weights[j - 1], weights[j]);
					(indices[j], indices[j - 1]) = (indices[j - 1], indices[j]);
				}
			}
			for (int slot = 0; slot < 4; slot++)
			{
				SetBinding(slot, indices[slot], weights[slot]);
			}
		}

		/// <summary>
		/// Scales the weights to add up to 1; a binding with no weight is left as it is.
		/// </summary>
		public void Normalize()
		{
			float total = TotalWeight;
			if (total <= 0f)
			{
				return;
			}
			weight0 /= total;
			weight1 /= total;
			weight2 /= total;
			weight3 /= total;
		}

		/// <summary>
		/// Sorts, drops weights under the threshold and past maxBones (their slots become unused),
		/// then normalizes.
		/// </summary>
		public void SortTrimAndNormalize(float threshold, int maxBones)
		{
			Sort();
			for (int slot = 0; slot < 4; slot++)
			{
				GetBinding(slot, out _, out float weight);
				if (slot >= maxBones || weight < threshold)
				{
					SetBinding(slot, -1, 0f);
				}
			}
			Normalize();
		}

		public override string ToString() => $"{boneIndex0}: {weight0}, {boneIndex1}: {weight1}, {boneIndex2}: {weight2}, {boneIndex3}: {weight3}";
	}
}
