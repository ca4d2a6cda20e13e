// Replacement for Elements.Core: RandomXGenerator, a random generator of its own (seedable).
using System;

namespace Elements.Core
{
	/// <summary>
	/// A random generator of its own; the same seed gives the same values. Without a seed it is
	/// seeded at random.
	/// </summary>
	public class RandomXGenerator
	{
		private readonly Random _random;

		public RandomXGenerator(int? seed = null)
		{
			_random = seed.HasValue ? new Random(seed.Value) : new Random();
		}

		/// <summary>A float from min to max.</summary>
		public float Range(float min, float max) => min + (max - min) * _random.NextSingle();
	}
}
