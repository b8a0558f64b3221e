/*
 * Provides a seedable random generator and wrappers that store a plain int, bool, float or long
 * next to check words, so a stored value changed without going through Value is noticed. Each
 * wrapper's doHash mixes the value's hash code with a fresh key from cflSecureMem.StaticRandom and
 * a pool word chosen by the low byte of the mix. isHacked repeats that mix with the stored key. A
 * mismatch goes to cflSecureMem.Instance.OnHacked with the field name and values. Setters, and the
 * counter methods where present, check before writing and rehash after; Value getters check and
 * rehash at most once per five seconds of real time.
 */
using System;

namespace Zenrobex
{
    #region 보안 뮤터블 타입

    /// <summary>
    /// Subtractive generator over a 55-entry table (slots 1 to 55; slot 0 is never read), with two
    /// cursors 21 apart. Counter counts samples drawn since the last seeding, so two instances with
    /// equal seed and counter are at the same point in the sequence.
    /// </summary>
    public class FLRandom
    {
        /// <summary>
        /// Seeds from the low 32 bits of the current DateTime ticks.
        /// </summary>
        public FLRandom() : this((int)DateTime.Now.Ticks) { }
        public FLRandom(int a_seed)
        {
            Srand(a_seed);
        }

        private int[] SeedArray = new int[56];
        private int m_counter;
        private int inext;
        private int inextp;
        private int m_seed;
        private const int MBIG = 2147483647;
        private const int MSEED = 161803398;
        private const int MZ = 0;

        /// <summary>
        /// Shared instance, seeded from the clock when the type is first used; Random returns this
        /// same object.
        /// </summary>
        public static FLRandom Instance = new FLRandom();
        public static FLRandom Random { get { return Instance; } }
        public float value { get { return (float)this.Sample(); } }

        /// <summary>
        /// Both Srand overloads return the previous seed and restart the sequence with Counter at
        /// 0.
        /// </summary>
        public int Srand()
        {
            int rv = this.m_seed;
            this.m_seed = (int)DateTime.Now.Ticks;
            this.srandImpl();
            return rv;
        }
        public int Srand(int in_seed)
        {
            int rv = this.m_seed;
            this.m_seed = in_seed;
            this.srandImpl();
            return rv;
        }

        private void srandImpl()
        {
            // Math.Abs(int.MinValue) would throw OverflowException, so that seed is mapped to MBIG
            // first. Example: seed 0 gives num = MSEED.
            int num = MSEED - ((this.m_seed == int.MinValue) ? MBIG : Math.Abs(this.m_seed));
            SeedArray[55] = num;
            int num2 = 1;
            // 21 and 55 share no factor, so (21*i)%55 for i from 1 to 54 visits each of slots 1 to
            // 54 once, spreading the chain across the table. Slot 55 was set just above.
            for (int i = 1; i < 55; i++)
            {
                int num3 = (21 * i) % 55;
                SeedArray[num3] = num2;
                num2 = num - num2;
                if (num2 < 0)
                {
                    num2 += MBIG;
                }
                num = SeedArray[num3];
            }
            // Four passes subtract, from each of slots 1 to 55, the slot 31 positions ahead,
            // wrapping within 1..55. Adding MBIG keeps each slot in 0..MBIG-1.
            for (int j = 1; j < 5; j++)
            {
                for (int k = 1; k < 56; k++)
                {
                    SeedArray[k] -= SeedArray[1 + ((k + 30) % 55)];
                    if (SeedArray[k] < 0)
                    {
                        SeedArray[k] += MBIG;
                    }
                }
            }
            inext = 0;
            inextp = 21;
            this.m_counter = 0;
        }
        /// <summary>
        /// InternalSample gives 0 to MBIG-1 and the factor is about 1/MBIG, so the result lies in
        /// [0, 1).
        /// </summary>
        protected double Sample()
        {
            return InternalSample() * 4.6566128752457969E-10;
        }

        public int Counter { get { return this.m_counter; } }
        public int Seed { get { return this.m_seed; } }

        /// <summary>
        /// Each cursor steps forward and wraps from 56 back to 1. The difference of the two slots,
        /// folded into 0..MBIG-1, replaces the first slot and is returned.
        /// </summary>
        private int InternalSample()
        {
            this.m_counter++;
            int i = this.inext;
            int j = this.inextp;
            if (++i >= 56)
            {
                i = 1;
            }
            if (++j >= 56)
            {
                j = 1;
            }
            int num = SeedArray[i] - SeedArray[j];
            if (num == MBIG)
            {
                num--;
            }
            if (num < 0)
            {
                num += MBIG;
            }
            SeedArray[i] = num;
            this.inext = i;
            this.inextp = j;
            return num;
        }
        /// <summary>
        /// Returns the raw sample, 0 to MBIG-1.
        /// </summary>
        public int Next()
        {
            return InternalSample();
        }
        /// <summary>
        /// Draws two samples, so Counter grows by 2; the second only picks the sign. The signed
        /// value spans -2147483646 to 2147483646. Shifting by 2147483646 and dividing by 4294967293
        /// maps it into [0, 1).
        /// </summary>
        private double GetSampleForLargeRange()
        {
            int num = InternalSample();
            bool flag = InternalSample() % 2 == 0;
            if (flag)
            {
                num = -num;
            }
            double num2 = num;
            num2 += 2147483646.0;
            return num2 / 4294967293.0;
        }
        /// <summary>
        /// The result is in [minValue, maxValue), and is minValue when both are equal. The span is
        /// taken as a long, so Next(-2000000000, 2000000000), a span of 4,000,000,000, does not
        /// overflow and takes the large-range path.
        /// </summary>
        public int Next(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new ArgumentOutOfRangeException("minValue");
            }
            long num = maxValue - (long)minValue;
            if (num <= 2147483647L)
            {
                return (int)(Sample() * num) + minValue;
            }
            return (int)((long)(GetSampleForLargeRange() * num) + minValue);
        }
        /// <summary>
        /// Returns 0 to maxValue-1, or 0 when maxValue is 0.
        /// </summary>
        public int Next(int maxValue)
        {
            if (maxValue < 0)
            {
                throw new ArgumentOutOfRangeException("maxValue");
            }
            return (int)(Sample() * maxValue);
        }
        public double NextDouble()
        {
            return Sample();
        }
        /// <summary>
        /// Each byte takes the low 8 bits of its own fresh sample.
        /// </summary>
        public void NextBytes(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = (byte)(InternalSample() % 256);
            }
        }
        /// <summary>
        /// Like Next, the upper bound is excluded.
        /// </summary>
        public int Range(int in_min, int in_max)
        {
            return this.Next(in_min, in_max);
        }
        public float Range(float in_min, float in_max)
        {
            return this.Rangef(in_min, in_max);
        }
        /// <summary>
        /// Maps one sample linearly from in_min towards in_max. For example, range 2 to 4 with
        /// sample 0.25 gives 2.5.
        /// </summary>
        public float Rangef(float in_min, float in_max)
        {
            if (in_min > in_max)
                throw new ArgumentOutOfRangeException("minValue");

            double r = Sample();
            return in_min + (float)((in_max - in_min) * r);
        }
    }

    /// <summary>
    /// Holds a crypt key derived from a target that can report its own hash.
    /// </summary>
    internal sealed class FLSecureRoValue : IObfuscatorInclude
    {
        internal bool isAuto = false;
        internal uint m_verifyKey;
        internal uint crypt_key;
        internal IFLSCustom target;

        /// <summary>
        /// crypt_key becomes target_hash ^ fixedkey ^ newkey, and newkey is kept as m_verifyKey.
        /// For example, 0x0F, 0xF0 and 0x01 give 0xFE.
        /// </summary>
        internal void Dirty(uint target_hash, uint newkey, uint fixedkey)
        {
            this.crypt_key = target_hash;
            this.m_verifyKey = newkey;
            this.crypt_key ^= fixedkey;
            this.crypt_key ^= this.m_verifyKey;
		}

        internal void Dirty(uint newkey, uint fixedkey)
        {
            Dirty(this.HashValue(), newkey, fixedkey);
        }

        /// <summary>
        /// With no target the hash is 0, so the key reduces to fixedkey ^ newkey.
        /// </summary>
        internal uint HashValue()
        {
            if (this.target == null)
                return 0;
            return this.target.SecureHash();
        }
    }

    /// <summary>
    /// Stores the flag as an int, 0 or 1, next to its check words. The counter methods can move it
    /// past 1, and Value reads any non-zero number as true.
    /// </summary>
    public struct FLSecureBool : IObfuscatorInclude
    {
        private uint m_hash;
        private uint m_verifyKey;
        private uint m_verifyValue;
        private float m_timeStamp;
        private string m_fieldName;
        private int m_value; //actual value
        private int m_prevValue;

        public FLSecureBool(bool v, string fieldName)
        {
            m_prevValue = v ? 1 : 0;
            m_value = v ? 1 : 0;
            m_timeStamp = 0.0f;
            m_hash = m_verifyKey = m_verifyValue = 0;
            m_fieldName = fieldName;
            // a_skip leaves m_timeStamp at 0, so the first Value read after five seconds of real
            // time runs a check.
            doHash(true);
		}

        /// <summary>
        /// Sets the value and previous value to 0 and rehashes with a fresh key.
        /// </summary>
        public void Reset()
		{
            this.m_prevValue = 0;
            this.m_value = 0;
            this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
            this.m_hash = this.m_verifyKey = this.m_verifyValue = 0;
            this.doHash(false);
        }

        /// <summary>
        /// Let v be m_value's hash code (the int itself, here 0 or 1), K a fresh random key, and P
        /// the pool word for the low byte of v ^ K. Then m_hash = v ^ K ^ P and m_verifyValue = v ^
        /// m_hash. Keeping K lets isHacked rebuild both words later.
        /// </summary>
        private void doHash(bool a_skip = false)
        {
            uint value = (uint)this.m_value.GetHashCode();
            this.m_verifyKey = (uint)cflSecureMem.StaticRandom.Next();
            this.m_hash = value ^ m_verifyKey;
            this.m_hash ^= cflSecureMem.PickRandAtPool((byte)this.m_hash);
            this.m_verifyValue = value ^ this.m_hash;
            if (!a_skip)
                this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
        }
        /// <summary>
        /// Rebuilds m_hash from the current m_value and the stored key and compares it, then
        /// compares v ^ m_hash with m_verifyValue. A change to m_value without doHash is expected
        /// to fail the first comparison. The rebuild depends on PickRandAtPool giving the same word
        /// for the same byte between doHash and this call.
        /// </summary>
        private bool isHacked()
        {
            uint value = (uint)this.m_value.GetHashCode();



            uint temp_hash = (value) ^ m_verifyKey;
            uint pulse = cflSecureMem.PickRandAtPool((byte)temp_hash);
            temp_hash ^= pulse;
            if (this.m_hash != temp_hash)
            {
                return true;
            }

            pulse = value ^ temp_hash;
            if (this.m_verifyValue != pulse)
            {
                return true;
            }

            return false;
        }

        public bool Value
        {
            get
            {
                // Checks only when more than five seconds of real time have passed since the last
                // rehash. It then rehashes with a new key, which restarts the wait; reads in
                // between return m_value unchecked.
                if (5.0f < UnityEngine.Time.realtimeSinceStartup - m_timeStamp)
                {
                    if (isHacked())
                        cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());
                    this.doHash(false);
                }
                return this.m_value != 0;
            }
            // The check runs before the write, so a change since the last rehash is reported; the
            // write goes ahead either way.
            set
            {
                if (isHacked())
                    cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());
                this.m_prevValue = value ? 1 : 0;
                this.m_value = value ? 1 : 0;
                this.doHash(false);
            }
        }

        /// <summary>
        /// The Pre forms return the value after the step and the Post forms the value before it;
        /// all four move m_prevValue too.
        /// </summary>
        public int IncreasePre()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            ++this.m_value;
            ++this.m_prevValue;

            doHash(false);
            return this.m_value;
        }
        public int IncreasePost()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            int r = this.m_value++;
            ++this.m_prevValue;

            doHash(false);
            return r;
        }

        public int DecreasePre()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            --this.m_value;
            --this.m_prevValue;

            doHash(false);
            return this.m_value;
        }
        public int DecreasePost()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            int r = this.m_value--;
            --this.m_prevValue;

            doHash(false);
            return r;
        }
        /// <summary>
        /// d is a copy, so a rehash triggered inside Value updates only the copy, and the caller's
        /// field keeps its old key and timestamp.
        /// </summary>
        public static implicit operator bool(FLSecureBool d)
        {
            return d.Value;
        }
    }

    /// <summary>
    /// Uses the same check scheme as FLSecureBool, with float.GetHashCode as the checked word. Its
    /// setter leaves m_prevValue unchanged, so reports show the value from construction or Reset.
    /// </summary>
    public struct FLSecureFloat : IObfuscatorInclude
    {
        private uint m_hash;
        private uint m_verifyKey;
        private uint m_verifyValue;
        private float m_timeStamp;
        private string m_fieldName;
        private float m_value; //actual value
        private float m_prevValue;

        public FLSecureFloat(float v, string fieldName)
        {
            m_prevValue = v;
            m_value = v;
            m_timeStamp = 0.0f;
            m_hash = m_verifyKey = m_verifyValue = 0;
            m_fieldName = fieldName;
            doHash(true);
		}

        /// <summary>
        /// Compares the stored float with another wrapper's Value, or with a boxed double narrowed
        /// to float, so 0.5 as a double equals a stored 0.5f. Other types fall to base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FLSecureFloat)
            {
                return this.m_value == ((FLSecureFloat)obj).Value;
            }
            if (obj is double)
            {
                return this.m_value == (float)(double)obj;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Derived from m_value, the same field Equals compares.
        /// </summary>
        public override int GetHashCode() { return m_value.GetHashCode(); }
        private void doHash(bool a_skip = false)
        {
            uint value = (uint)this.m_value.GetHashCode();
            this.m_verifyKey = (uint)cflSecureMem.StaticRandom.Next();
            this.m_hash = value ^ m_verifyKey;
            this.m_hash ^= cflSecureMem.PickRandAtPool((byte)this.m_hash);
            this.m_verifyValue = value ^ this.m_hash;
            if (!a_skip)
                this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
        }

        private bool isHacked()
        {
            uint value = (uint)this.m_value.GetHashCode();
            uint temp_hash = value ^ m_verifyKey;
            uint pulse = cflSecureMem.PickRandAtPool((byte)temp_hash);
            temp_hash ^= pulse;
            if (this.m_hash != temp_hash)
            {
                return true;
            }
            pulse = value ^ temp_hash;
            if (this.m_verifyValue != pulse)
            {
                return true;
            }
            return false;
        }

        public void Reset()
        {
            this.m_prevValue = 0;
            this.m_value = 0.0f;
            this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
            this.m_hash = this.m_verifyKey = this.m_verifyValue = 0;
            this.doHash(false);
        }

        public float Value
        {
            get
            {
                if (5.0f < UnityEngine.Time.realtimeSinceStartup - this.m_timeStamp)
                {
                    if (this.isHacked())
                        cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());
                    this.doHash(false);
                }
                return this.m_value;
            }
            set
            {
                if (isHacked())
                    cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());
                this.m_value = value;
                this.doHash(false);
            }
        }

        public static implicit operator float(FLSecureFloat d) { return d.Value; }
        /// <summary>
        /// Truncates toward zero; 2.9f gives 2.
        /// </summary>
        public static explicit operator int(FLSecureFloat d) { return (int)d.Value; }
        public static explicit operator uint(FLSecureFloat d) { return (uint)d.Value; }
    }

    /// <summary>
    /// Uses the same scheme as FLSecureBool over an int, whose hash code is the int itself. The
    /// setter and counter methods keep m_prevValue in step with m_value.
    /// </summary>
    public struct FLSecureInt : IObfuscatorInclude
    {
        private uint m_hash;
        private uint m_verifyKey;
        private uint m_verifyValue;
        private float m_timeStamp;
        private string m_fieldName;
        private int m_value; //actual value
        private int m_prevValue;

        public FLSecureInt(int v, string fieldName)
        {
            m_prevValue = v;
            m_value = v;
            m_timeStamp = 0.0f;
            m_hash = m_verifyKey = m_verifyValue = 0;
            m_fieldName = fieldName;
            doHash(true);
		}

        /// <summary>
        /// A boxed int compares directly with m_value. Another FLSecureInt is read through its
        /// Value, which may run that copy's check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FLSecureInt)
            {
                return this.m_value == ((FLSecureInt)obj).Value;
            }

            if (obj is int)
            {
                return this.m_value == (int)obj;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode() { return m_value.GetHashCode(); }

        public void Reset()
        {
            this.m_prevValue = 0;
            this.m_value = 0;
            this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
            this.m_hash = this.m_verifyKey = this.m_verifyValue = 0;
            this.doHash(false);
        }

        private void doHash(bool a_skip = false)
        {
            uint value = (uint)this.m_value.GetHashCode();
            this.m_verifyKey = (uint)cflSecureMem.StaticRandom.Next();
            this.m_hash = value ^ m_verifyKey;
            this.m_hash ^= cflSecureMem.PickRandAtPool((byte)this.m_hash);
            this.m_verifyValue = value ^ this.m_hash;
            if (!a_skip)
                this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
        }

        private bool isHacked()
        {
            uint value = (uint)this.m_value.GetHashCode();
            uint temp_hash = value ^ m_verifyKey;
            uint pulse = cflSecureMem.PickRandAtPool((byte)temp_hash);
            temp_hash ^= pulse;
            if (this.m_hash != temp_hash)
            {
                return true;
            }
            pulse = value ^ temp_hash;
            if (this.m_verifyValue != pulse)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every read goes through the five-second check described for FLSecureBool, including the
        /// implicit conversion below.
        /// </summary>
        public int Value
        {
            get
            {
                if (5.0f < UnityEngine.Time.realtimeSinceStartup - m_timeStamp)
                {
                    if (isHacked())
                        cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());
                    this.doHash(false);
                }
                return this.m_value;
            }
            set
            {
                if (isHacked())
                    cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());
                this.m_prevValue = value ;
                this.m_value = value;
                this.doHash(false);
            }
        }

        public int IncreasePre()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            ++this.m_value;
            ++this.m_prevValue;

            doHash(false);
            return this.m_value;
        }
        /// <summary>
        /// Returns the old value: at 4 it returns 4 and leaves 5.
        /// </summary>
        public int IncreasePost()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            int r = this.m_value++;
            ++this.m_prevValue;

            doHash(false);
            return r;
        }

        public int DecreasePre()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            --this.m_value;
            --this.m_prevValue;

            doHash(false);
            return this.m_value;
        }
        public int DecreasePost()
        {
            if (isHacked())
                cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, this.m_prevValue.ToString(), this.m_value.ToString());

            int r = this.m_value--;
            --this.m_prevValue;

            doHash(false);
            return r;
        }
        /// <summary>
        /// Reads through Value on a copy, as in FLSecureBool.
        /// </summary>
        public static implicit operator int(FLSecureInt d) { return d.Value; }
        public static explicit operator uint(FLSecureInt d) { return (uint)d.Value; }
        public static explicit operator float(FLSecureInt d) { return d.Value; }
    }

    /// <summary>
    /// Uses the same scheme for a long, folded to 32 bits by long.GetHashCode before mixing. There
    /// is no previous value, so reports pass an empty string in that place.
    /// </summary>
    public struct FLSecureLong : IObfuscatorInclude
    {
        private uint m_hash;
        private uint m_verifyKey;
        private uint m_verifyValue;
        private float m_timeStamp;
        private string m_fieldName;
        private long m_value; //actual value

        public FLSecureLong(long v, string name)
        {
            m_value = v;
            m_timeStamp = 0.0f;
            m_hash = m_verifyKey = m_verifyValue = 0;
            m_fieldName = name;
            doHash(true);
        }

        /// <summary>
        /// A boxed long compares directly; another FLSecureLong is read through its Value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FLSecureLong)
            {
                return this.m_value == ((FLSecureLong)obj).Value;
            }

            if (obj is long)
            {
                return this.m_value == (long)obj;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode() { return m_value.GetHashCode(); }

        private void doHash(bool a_skip = false)
        {
            uint value = (uint)this.m_value.GetHashCode();
            this.m_verifyKey = (uint)cflSecureMem.StaticRandom.Next();
            this.m_hash = value ^ this.m_verifyKey;
            this.m_hash ^= cflSecureMem.PickRandAtPool((byte)this.m_hash);
            this.m_verifyValue = value ^ this.m_hash;
            if (!a_skip)
                this.m_timeStamp = UnityEngine.Time.realtimeSinceStartup;
        }

        private bool isHacked()
        {
            uint value = (uint)this.m_value.GetHashCode();
            uint temp_hash = value ^ this.m_verifyKey;
            uint pulse = cflSecureMem.PickRandAtPool((byte)temp_hash);
            temp_hash ^= pulse;
            if (this.m_hash != temp_hash)
            {
                return true;
            }
            pulse = value ^ temp_hash;
            if (this.m_verifyValue != pulse)
            {
                return true;
            }
            return false;
        }

        public long Value
        {
            get
            {
                if (5.0f < UnityEngine.Time.realtimeSinceStartup - m_timeStamp)
                {
                    if (isHacked())
                        cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, "", this.m_value.ToString());
                    this.doHash(false);
                }
                return this.m_value;
            }
            // Checks before overwriting, then rehashes with a new key and restarts the five-second
            // wait.
            set
            {
                if (isHacked())
                    cflSecureMem.Instance.OnHacked(EHackType.MEMORY_RW, m_fieldName, "", this.m_value.ToString());
                this.m_value = value;
                this.doHash(false);
            }
        }
        /// <summary>
        /// Only an explicit conversion is offered, so reading needs a (long) cast or Value.
        /// </summary>
        public static explicit operator long(FLSecureLong d) { return d.Value; }
    }

    /// <summary>
    /// Base for types that keep their value in an FLSecureInt; NonSerialized keeps that field out
    /// of serialized data.
    /// </summary>
    public class FLSecureIntEnum
    {
        [NonSerialized]
        protected FLSecureInt secure;
    }

    #endregion
} // Zenrobex
