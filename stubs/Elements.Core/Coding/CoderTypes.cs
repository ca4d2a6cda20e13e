// Replacement for Elements.Core: the table of types Coder works with (part of Coder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Renderite.Shared;

namespace Elements.Core
{
	/// <summary>
	/// Builds the CoderOps of every type the coders support: numbers, vectors, quaternions, matrices,
	/// colors, rectangles and boxes, bool, char, string, Uri, DateTime, TimeSpan, enums and
	/// nullables of these. Values with several numbers are written component by component and parsed
	/// from the form their ToString writes ([1; 2; 3]).
	/// </summary>
	internal static partial class CoderTypes
	{
		private static readonly Dictionary<Type, object> _ops = new Dictionary<Type, object>();

		static CoderTypes()
		{
			RegisterNumbers();
			RegisterOthers();
			RegisterVectors();
		}

		private static void Register<T>(CoderOps<T> ops) => _ops[typeof(T)] = ops;

		/// <summary>The operations of T, or null when T is not supported.</summary>
		public static CoderOps<T> Get<T>()
		{
			Type type = typeof(T);
			if (_ops.TryGetValue(type, out object ops))
			{
				return (CoderOps<T>)ops;
			}
			if (type.IsEnum)
			{
				return EnumOps<T>();
			}
			int order = type.GetSphericalHarmonicsOrder();
			if (order > 0 && IsSupported(type.GetGenericArguments()[0]))
			{
				MethodInfo method = typeof(CoderTypes).GetMethod("HarmonicsL" + order, BindingFlags.NonPublic | BindingFlags.Static);
				return (CoderOps<T>)method.MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, null);
			}
			Type inner = Nullable.GetUnderlyingType(type);
			if (inner != null && _ops.ContainsKey(inner) || inner != null && inner.IsEnum)
			{
				MethodInfo method = typeof(CoderTypes).GetMethod(nameof(NullableOps), BindingFlags.NonPublic | BindingFlags.Static);
				return (CoderOps<T>)method.MakeGenericMethod(inner).Invoke(null, null);
			}
			if (type.IsValueType && typeof(IEncodable).IsAssignableFrom(type))
			{
				return EncodableOps<T>();
			}
			return null;
		}

		public static bool IsBaseType(Type type) => _ops.ContainsKey(type);

		public static bool IsSupported(Type type) => _ops.ContainsKey(type) || type.IsEnum || (Nullable.GetUnderlyingType(type) is Type inner && IsSupported(inner));

		// Quantized numbers: the value's place between min and max as a whole number of the given bits.
		public static ulong Quantize(double value, double min, double max, int bits)
		{
			double steps = Math.Pow(2, bits) - 1;
			double t = max == min ? 0 : Math.Clamp((value - min) / (max - min), 0, 1);
			return (ulong)Math.Round(t * steps);
		}

		public static double Dequantize(ulong value, double min, double max, int bits) => min + (max - min) * (value / (Math.Pow(2, bits) - 1));

		public static void WriteQuantized(ulong value, int bits, BinaryWriter writer)
		{
			for (int written = 0; written < bits; written += 8)
			{
				writer.Write((byte)(value >> written));
			}
		}

		public static ulong ReadQuantized(int bits, BinaryReader reader)
		{
			ulong value = 0;
			for (int read = 0; read < bits; read += 8)
			{
				value |= (ulong)reader.ReadByte() << read;
			}
			return value;
		}

		/// <summary>The parts of "[1; 2; 3]" (brackets optional, ';' or ',' between parts).</summary>
		public static string[] SplitComponents(string text)
		{
			text = text.Trim();
			if (text.StartsWith("[") && text.EndsWith("]"))
			{
				text = text.Substring(1, text.Length - 2);
			}
			string[] parts = text.Split(text.Contains(';') ? ';' : ',');
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = parts[i].Trim();
			}
			return parts;
		}

		/// <summary>Coding of a value made of n components of type E: writing, reading, parsing and quantizing.</summary>
		private static CoderOps<V> StructOps<V, E>(int n, Func<V, int, E> get, Func<E[], V> make)
		{
			CoderOps<E> e = Get<E>();
			CoderOps<V> ops = new CoderOps<V>();
			Func<V, V, Func<E, E, bool>, bool> all = (a, b, test) =>
			{
				for (int i = 0; i < n; i++)
				{
					if (!test(get(a, i), get(b, i)))
					{
						return false;
					}
				}
				return true;
			};
			ops.Encode = (v, writer) =>
			{
				for (int i = 0; i < n; i++)
				{
					e.Encode(get(v, i), writer);
				}
			};
			ops.Decode = reader =>
			{
				E[] c = new E[n];
				for (int i = 0; i < n; i++)
				{
					c[i] = e.Decode(reader);
				}
				return make(c);
			};
			ops.TryParse = (string text, out V value) =>
			{
				value = default;
				if (text == null)
				{
					return false;
				}
				string[] parts = SplitComponents(text);
				if (parts.Length != n)
				{
					return false;
				}
				E[] c = new E[n];
				for (int i = 0; i < n; i++)
				{
					if (!e.TryParse(parts[i], out c[i]))
					{
						return false;
					}
				}
				value = make(c);
				return true;
			};
			ops.Approximately = (a, b) => all(a, b, e.Approximately ?? ((x, y) => EqualityComparer<E>.Default.Equals(x, y)));
			if (e.EncodeQuantized != null)
			{
				ops.EncodeQuantized = (v, min, max, bits, writer) =>
				{
					for (int i = 0; i < n; i++)
					{
						e.EncodeQuantized(get(v, i), get(min, i), get(max, i), bits, writer);
					}
				};
				ops.DecodeQuantized = (min, max, bits, reader) =>
				{
					E[] c = new E[n];
					for (int i = 0; i < n; i++)
					{
						c[i] = e.DecodeQuantized(get(min, i), get(max, i), bits, reader);
					}
					return make(c);
				};
			}
			return ops;
		}

		/// <summary>A vector: coding as a struct, and arithmetic component by component.</summary>
		private static CoderOps<V> VectorOps<V, E>(int n, Func<V, int, E> get, Func<E[], V> make, V identity, V min = default, V max = default)
		{
			CoderOps<E> e = Get<E>();
			CoderOps<V> ops = StructOps(n, get, make);
			ops.Identity = identity;
			ops.MinValue = min;
			ops.MaxValue = max;
			if (e.Add == null)
			{
				return ops;
			}
			Func<Func<E, E, E>, Func<V, V, V>> pairwise = f => f == null ? null : (a, b) =>
			{
				E[] c = new E[n];
				for (int i = 0; i < n; i++)
				{
					c[i] = f(get(a, i), get(b, i));
				}
				return make(c);
			};
			Func<Func<E, E>, Func<V, V>> single = f => f == null ? null : a =>
			{
				E[] c = new E[n];
				for (int i = 0; i < n; i++)
				{
					c[i] = f(get(a, i));
				}
				return make(c);
			};
			ops.Add = pairwise(e.Add);
			ops.Sub = pairwise(e.Sub);
			ops.Mul = pairwise(e.Mul);
			ops.Div = pairwise(e.Div);
			ops.Min = pairwise(e.Min);
			ops.Max = pairwise(e.Max);
			ops.Repeat = pairwise(e.Repeat);
			ops.Negate = single(e.Negate);
			ops.Abs = single(e.Abs);
			ops.Scale = (a, f) => single(x => e.Scale(x, f))(a);
			ops.LerpUnclamped = (a, b, t) => pairwise((x, y) => e.LerpUnclamped(x, y, t))(a, b);
			if (e.ToDouble == null)
			{
				return ops;
			}
			ops.Magnitude = a =>
			{
				double sum = 0;
				for (int i = 0; i < n; i++)
				{
					double d = e.ToDouble(get(a, i));
					sum += d * d;
				}
				return Math.Sqrt(sum);
			};
			ops.PowMagnitude = (a, p) =>
			{
				double magnitude = ops.Magnitude(a);
				return magnitude == 0 ? a : ops.Scale(a, Math.Pow(magnitude, p) / magnitude);
			};
			// Where v lies along the line from a to b, 0..1.
			ops.InverseLerp = (a, b, v) =>
			{
				double dot = 0;
				double length = 0;
				for (int i = 0; i < n; i++)
				{
					double ab = e.ToDouble(get(b, i)) - e.ToDouble(get(a, i));
					dot += (e.ToDouble(get(v, i)) - e.ToDouble(get(a, i))) * ab;
					length += ab * ab;
				}
				return length == 0 ? 0f : (float)Math.Clamp(dot / length, 0, 1);
			};
			return ops;
		}

		// Spherical harmonics are coded and combined coefficient by coefficient; they are not engine primitives.
		private static CoderOps<S> Harmonics<S, U>(int n, Func<S, int, U> get, Func<U[], S> make)
		{
			CoderOps<S> ops = VectorOps(n, get, make, default(S));
			ops.IsEnginePrimitive = false;
			return ops;
		}

		private static CoderOps<SphericalHarmonicsL1<U>> HarmonicsL1<U>() => Harmonics<SphericalHarmonicsL1<U>, U>(4, (s, i) => s[i], c =>
		{
			SphericalHarmonicsL1<U> s = default;
			for (int i = 0; i < c.Length; i++)
			{
				s[i] = c[i];
			}
			return s;
		});

		private static CoderOps<SphericalHarmonicsL2<U>> HarmonicsL2<U>() => Harmonics<SphericalHarmonicsL2<U>, U>(9, (s, i) => s[i], c =>
		{
			SphericalHarmonicsL2<U> s = default;
			for (int i = 0; i < c.Length; i++)
			{
				s[i] = c[i];
			}
			return s;
		});

		private static CoderOps<SphericalHarmonicsL3<U>> HarmonicsL3<U>() => Harmonics<SphericalHarmonicsL3<U>, U>(16, (s, i) => s[i], c =>
		{
			SphericalHarmonicsL3<U> s = default;
			for (int i = 0; i < c.Length; i++)
			{
				s[i] = c[i];
			}
			return s;
		});

		private static CoderOps<SphericalHarmonicsL4<U>> HarmonicsL4<U>() => Harmonics<SphericalHarmonicsL4<U>, U>(25, (s, i) => s[i], c =>
		{
			SphericalHarmonicsL4<U> s = default;
			for (int i = 0; i < c.Length; i++)
			{
				s[i] = c[i];
			}
			return s;
		});

		// A struct that codes itself: binary coding through IEncodable, nothing else.
		private static CoderOps<T> EncodableOps<T>()
		{
			return new CoderOps<T>
			{
				IsEnginePrimitive = false,
				Encode = (v, writer) => ((IEncodable)v).Encode(writer),
				Decode = reader =>
				{
					IEncodable value = (IEncodable)default(T);
					value.Decode(reader);
					return (T)value;
				},
				Approximately = (a, b) => EqualityComparer<T>.Default.Equals(a, b)
			};
		}

		private static CoderOps<T> EnumOps<T>()
		{
			Type type = typeof(T);
			return new CoderOps<T>
			{
				Encode = (v, writer) => writer.Write(Convert.ToInt64(v, CultureInfo.InvariantCulture)),
				Decode = reader => (T)Enum.ToObject(type, reader.ReadInt64()),
				TryParse = (string text, out T value) =>
				{
					bool parsed = Enum.TryParse(type, text, true, out object result);
					value = parsed ? (T)result : default;
					return parsed;
				},
				Approximately = (a, b) => EqualityComparer<T>.Default.Equals(a, b)
			};
		}

		private static CoderOps<T?> NullableOps<T>() where T : struct
		{
			CoderOps<T> inner = Get<T>();
			return new CoderOps<T?>
			{
				IsEnginePrimitive = inner.IsEnginePrimitive,
				Encode = (v, writer) =>
				{
					writer.Write(v.HasValue);
					if (v.HasValue)
					{
						inner.Encode(v.Value, writer);
					}
				},
				Decode = reader => reader.ReadBoolean() ? inner.Decode(reader) : null,
				TryParse = (string text, out T? value) =>
				{
					value = null;
					if (string.IsNullOrWhiteSpace(text) || text.Trim() == "null")
					{
						return true;
					}
					bool parsed = inner.TryParse(text, out T v);
					value = parsed ? v : null;
					return parsed;
				},
				Approximately = (a, b) => a.HasValue == b.HasValue && (!a.HasValue || inner.Approximately(a.Value, b.Value))
			};
		}

		private static void RegisterOthers()
		{
			Register(new CoderOps<bool>
			{
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadBoolean(),
				TryParse = bool.TryParse,
				Approximately = (a, b) => a == b,
				Identity = true
			});
			Register(new CoderOps<char>
			{
				Encode = (v, writer) => writer.Write(v),
				Decode = reader => reader.ReadChar(),
				TryParse = char.TryParse,
				Approximately = (a, b) => a == b,
				MinValue = char.MinValue,
				MaxValue = char.MaxValue
			});
			Register(new CoderOps<string>
			{
				Encode = (v, writer) =>
				{
					writer.Write(v != null);
					if (v != null)
					{
						writer.Write(v);
					}
				},
				Decode = reader => reader.ReadBoolean() ? reader.ReadString() : null,
				TryParse = (string text, out string value) =>
				{
					value = text;
					return true;
				},
				Approximately = (a, b) => a == b
			});
			Register(new CoderOps<Uri>
			{
				Encode = (v, writer) => Get<string>().Encode(v?.OriginalString, writer),
				Decode = reader => Get<string>().Decode(reader) is string s ? new Uri(s, UriKind.RelativeOrAbsolute) : null,
				TryParse = (string text, out Uri value) => Uri.TryCreate(text, UriKind.Absolute, out value),
				Approximately = (a, b) => a == b
			});
			Register(new CoderOps<DateTime>
			{
				Encode = (v, writer) => writer.Write(v.ToBinary()),
				Decode = reader => DateTime.FromBinary(reader.ReadInt64()),
				TryParse = (string text, out DateTime value) => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value),
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Approximately = (a, b) => a == b,
				MinValue = DateTime.MinValue,
				MaxValue = DateTime.MaxValue
			});
			Register(new CoderOps<TimeSpan>
			{
				Encode = (v, writer) => writer.Write(v.Ticks),
				Decode = reader => new TimeSpan(reader.ReadInt64()),
				TryParse = (string text, out TimeSpan value) => TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out value),
				Add = (a, b) => a + b,
				Sub = (a, b) => a - b,
				Negate = a => -a,
				Abs = a => a.Duration(),
				Min = (a, b) => a < b ? a : b,
				Max = (a, b) => a > b ? a : b,
				Scale = (a, f) => a * f,
				LerpUnclamped = (a, b, t) => a + (b - a) * t,
				Magnitude = a => Math.Abs(a.TotalSeconds),
				Approximately = (a, b) => a == b,
				MinValue = TimeSpan.MinValue,
				MaxValue = TimeSpan.MaxValue
			});
			RegisterQuaternion(StructOps<floatQ, float>(4, (q, i) => q[i], c => new floatQ(c[0], c[1], c[2], c[3])), floatQ.Identity, (a, b) => a * b, (a, b, t) => MathX.SlerpUnclamped(a, b, (float)t), (a, b) => MathX.Angle(a, b));
			RegisterQuaternion(StructOps<doubleQ, double>(4, (q, i) => q[i], c => new doubleQ(c[0], c[1], c[2], c[3])), doubleQ.Identity, (a, b) => a * b, (a, b, t) => MathX.SlerpUnclamped((floatQ)a, (floatQ)b, (float)t), (a, b) => MathX.Angle((floatQ)a, (floatQ)b));
			RegisterMatrix(StructOps<float2x2, float>(4, (m, i) => i switch { 0 => m.m00, 1 => m.m01, 2 => m.m10, _ => m.m11 }, c => new float2x2(c[0], c[1], c[2], c[3])), float2x2.Identity, (a, b) => a * b);
			RegisterMatrix(StructOps<double2x2, double>(4, (m, i) => i switch { 0 => m.m00, 1 => m.m01, 2 => m.m10, _ => m.m11 }, c => new double2x2(c[0], c[1], c[2], c[3])), double2x2.Identity, (a, b) => a * b);
			RegisterMatrix(StructOps<float3x3, float>(9, (m, i) => Element3(m.m00, m.m01, m.m02, m.m10, m.m11, m.m12, m.m20, m.m21, m.m22, i), c => new float3x3(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8])), float3x3.Identity, (a, b) => a * b);
			RegisterMatrix(StructOps<double3x3, double>(9, (m, i) => Element3(m.m00, m.m01, m.m02, m.m10, m.m11, m.m12, m.m20, m.m21, m.m22, i), c => new double3x3(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8])), double3x3.Identity, (a, b) => a * b);
			RegisterMatrix(StructOps<float4x4, float>(16, (m, i) => Element4(m.m00, m.m01, m.m02, m.m03, m.m10, m.m11, m.m12, m.m13, m.m20, m.m21, m.m22, m.m23, m.m30, m.m31, m.m32, m.m33, i), c => new float4x4(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], c[9], c[10], c[11], c[12], c[13], c[14], c[15])), float4x4.Identity, (a, b) => a * b);
			RegisterMatrix(StructOps<double4x4, double>(16, (m, i) => Element4(m.m00, m.m01, m.m02, m.m03, m.m10, m.m11, m.m12, m.m13, m.m20, m.m21, m.m22, m.m23, m.m30, m.m31, m.m32, m.m33, i), c => new double4x4(c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], c[9], c[10], c[11], c[12], c[13], c[14], c[15])), double4x4.Identity, (a, b) => a * b);
			// Colors work like float4 vectors; colorX keeps the first value's profile.
			CoderOps<color> colorOps = VectorOps<color, float>(4, (c, i) => c[i], c => new color(c[0], c[1], c[2], c[3]), color.White);
			colorOps.MinValue = new color(float.MinValue);
			colorOps.MaxValue = new color(float.MaxValue);
			Register(colorOps);
			Register(ColorXOps(colorOps));
			Register(VectorOps<color32, byte>(4, (c, i) => c[i], c => new color32(c[0], c[1], c[2], c[3]), new color32(255, 255, 255, 255), new color32(0, 0, 0, 0), new color32(255, 255, 255, 255)));
			Register(StructOps<Rect, float>(4, (r, i) => i switch { 0 => r.x, 1 => r.y, 2 => r.width, _ => r.height }, c => new Rect(c[0], c[1], c[2], c[3])));
			CoderOps<IntRect> intRect = StructOps<IntRect, int>(4, (r, i) => i switch { 0 => r.x, 1 => r.y, 2 => r.width, _ => r.height }, c => new IntRect(c[0], c[1], c[2], c[3]));
			intRect.TryParse = IntRect.TryParse;
			Register(intRect);
			Register(StructOps<BoundingBox, float>(6, (b, i) => i < 3 ? b.min[i] : b.max[i - 3], c => new BoundingBox(new float3(c[0], c[1], c[2]), new float3(c[3], c[4], c[5]))));
		}

		private static T Element3<T>(T a, T b, T c, T d, T e, T f, T g, T h, T i, int index) => index switch { 0 => a, 1 => b, 2 => c, 3 => d, 4 => e, 5 => f, 6 => g, 7 => h, _ => i };

		private static T Element4<T>(T a, T b, T c, T d, T e, T f, T g, T h, T i, T j, T k, T l, T m, T n, T o, T p, int index) => index switch { 0 => a, 1 => b, 2 => c, 3 => d, 4 => e, 5 => f, 6 => g, 7 => h, 8 => i, 9 => j, 10 => k, 11 => l, 12 => m, 13 => n, 14 => o, _ => p };

		private static void RegisterQuaternion<Q>(CoderOps<Q> ops, Q identity, Func<Q, Q, Q> mul, Func<Q, Q, double, Q> slerp, Func<Q, Q, float> angle)
		{
			ops.Identity = identity;
			ops.Default = identity;
			ops.Mul = mul;
			ops.LerpUnclamped = slerp;
			ops.Approximately = (a, b) => angle(a, b) < 1e-3f;
			// A rotation's size is its angle in degrees.
			ops.Magnitude = q => angle(identity, q);
			Register(ops);
		}

		private static void RegisterMatrix<M>(CoderOps<M> ops, M identity, Func<M, M, M> mul)
		{
			ops.Identity = identity;
			ops.Default = identity;
			ops.Mul = mul;
			Register(ops);
		}

		private static CoderOps<colorX> ColorXOps(CoderOps<color> c)
		{
			Func<Func<color, color, color>, Func<colorX, colorX, colorX>> pairwise = f => (a, b) => new colorX(f(a.baseColor, b.ToProfile(a.Profile).baseColor), a.Profile);
			return new CoderOps<colorX>
			{
				Add = pairwise(c.Add),
				Sub = pairwise(c.Sub),
				Mul = pairwise(c.Mul),
				Div = pairwise(c.Div),
				Min = pairwise(c.Min),
				Max = pairwise(c.Max),
				Repeat = pairwise(c.Repeat),
				Negate = a => new colorX(c.Negate(a.baseColor), a.Profile),
				Abs = a => new colorX(c.Abs(a.baseColor), a.Profile),
				Scale = (a, f) => new colorX(c.Scale(a.baseColor, f), a.Profile),
				LerpUnclamped = (a, b, t) => colorX.LerpUnclamped(a, b, (float)t),
				InverseLerp = (a, b, v) => c.InverseLerp(a.baseColor, b.ToProfile(a.Profile).baseColor, v.ToProfile(a.Profile).baseColor),
				Magnitude = a => c.Magnitude(a.baseColor),
				PowMagnitude = (a, p) => new colorX(c.PowMagnitude(a.baseColor, p), a.Profile),
				Approximately = (a, b) => c.Approximately(a.baseColor, b.ToProfile(a.Profile).baseColor),
				Encode = (v, writer) =>
				{
					c.Encode(v.baseColor, writer);
					writer.Write((byte)v.Profile);
				},
				Decode = reader => new colorX(c.Decode(reader), (ColorProfile)reader.ReadByte()),
				// Quantized in min's profile, which the decoded color comes back in.
				EncodeQuantized = (v, min, max, bits, writer) => c.EncodeQuantized(v.ToProfile(min.Profile).baseColor, min.baseColor, max.ToProfile(min.Profile).baseColor, bits, writer),
				DecodeQuantized = (min, max, bits, reader) => new colorX(c.DecodeQuantized(min.baseColor, max.ToProfile(min.Profile).baseColor, bits, reader), min.Profile),
				// "[r; g; b; a]" or "[r; g; b; a; profile]" (sRGB when left out), or a hex code.
				TryParse = (string text, out colorX value) =>
				{
					value = default;
					if (text == null)
					{
						return false;
					}
					if (text.Trim().StartsWith("#"))
					{
						value = colorX.FromHexCode(text, new colorX(float.NaN));
						return !float.IsNaN(value.r);
					}
					string[] parts = SplitComponents(text);
					ColorProfile profile = ColorProfile.sRGB;
					if (parts.Length == 5 && !Enum.TryParse(parts[4], out profile))
					{
						return false;
					}
					if ((parts.Length != 4 && parts.Length != 5) || !c.TryParse(string.Join(";", parts, 0, 4), out color rgba))
					{
						return false;
					}
					value = new colorX(rgba, profile);
					return true;
				},
				Identity = colorX.White,
				MinValue = new colorX(float.MinValue),
				MaxValue = new colorX(float.MaxValue)
			};
		}
	}
}
