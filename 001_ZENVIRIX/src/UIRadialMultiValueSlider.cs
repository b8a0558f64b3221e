/*
 * Draws a radial chart of consecutive segments: each Value's sprite fill equals its value (0 to 1)
 * and is rotated by the sum of the earlier values, so the segments sit end to end.
 * ExecuteInEditMode makes Update recompute the layout in the editor as well. The Graph coroutine
 * replays the chart by growing one segment after another from zero to its stored value, then runs
 * the OnFinished delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class UIRadialMultiValueSlider : MonoBehaviour {

    [Serializable]
    public class Value 
    {
        public UISprite forgroundSpr;
        [Range(0, 1)]
        public float value;
    }

    public UISprite Background;
    [SerializeField]
    public List<Value> Values = new List<Value>();
    public float Duration = 0.4f;

    private float offset;
    public List<EventDelegate> OnFinished = new List<EventDelegate>();
    private bool flag;




    void Awake()
    {

    }

    void Start()
    {

    }

    void Update()
    {
        CalcPosition();
    }

    public void SetValue( int index, float value )
    {
        // Indexes at or beyond Count are ignored; a negative index still reaches the list indexer
        // and throws.
        if ( index >= Values.Count )
            return;

        var val = Values[ index ];
        val.value = value;
    }

    public float GetTotalValue()
    {
        float result = 0.0f;
        for( int i = 0; i < Values.Count; ++i )
            result += Values[ i ].value;
        return result;
    }

    private void CalcPosition() 
    {
        offset = 0;
        for( int i = 0; i < Values.Count; ++i ) 
        {
            var val = Values[ i ];
            val.forgroundSpr.fillAmount = val.value;
            // Example with values 0.25 and 0.5: the first segment has rotation 0, the second −90°,
            // so it begins where the first ends.
            val.forgroundSpr.transform.localRotation = Quaternion.Euler( 0, 0, -( offset * 360 ) );
            offset += val.value;
        }
    }
    
    private void InitValue()
    {
        for( int i = 0; i < Values.Count; ++i )
        {
            var val = Values[ i ];
            val.value = 0;
        }
    }

    public IEnumerator Graph()
    {
        // Targets are copied before InitValue zeroes them, so callers must set the values before
        // starting Graph.
        List<float> endValues = new List<float>();
        for ( int i = 0; i < Values.Count; ++i )
            endValues.Add( Values[ i ].value );
        InitValue();

        // Growth rate per second; with Duration 0.4 a segment grows 2.5 per second, so a value of
        // 0.5 fills in about 0.2 s.
        float _Offset = 1 / Duration;
        for( int i = 0; i < Values.Count; ++i )
        {
            // Zero-valued segments are skipped and stay at 0 from InitValue.
            if ( 0 == endValues[ i ] )
                continue;

            var t_Value = 0f;
            var finish  = false;
            while( false == finish )
            {
                var deltaTime = Time.deltaTime;
                t_Value += _Offset * deltaTime;
                Values[ i ].value = t_Value;
                finish = t_Value >= endValues[ i ];

                // Clamps the overshoot from the last frame's step to the exact target.
                if ( true == finish )
                    Values[ i ].value = endValues[ i ];
                yield return null;
            }
        }
        OnFinish();
        yield return null;
    }

    public void OnFinish()
    {
        for( int i = 0; i < OnFinished.Count; ++i )
        {
            if ( null != OnFinished[ i ] )
                OnFinished[ i ].Execute();
        }
    }
}
