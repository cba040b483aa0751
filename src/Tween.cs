using UnityEngine;
using System.Collections.Generic;

public class Tween {
    
    public struct TweenState {
        public float duration;
        public ObjectDef def;
    }
    
    public struct ObjectDef {
        public Vector3 position;
    }

    public List<TweenState> states = new List<TweenState>();
    
    public Tween() {
    }
    
    /// <summary>
    /// Linear interpolation between consecutive states, where states[k].duration is the time from
    /// state k to k+1. Example: durations 1 and 2 with t = 1.5 gives end = 2 and a point a quarter
    /// of the way from state 1 to state 2. The last state has no next one, so it is held through
    /// its own duration.
    /// </summary>
    public ObjectDef GetState(float t) {
        float start = 0;
        ObjectDef state;
        int end = -1;
        
        for(int k = 0; k < states.Count - 1; ++k) {
            if(t >= start && t < start + states[k].duration) {
                end = k + 1;
                break;
            }
            start += states[k].duration;
        }

        // Before the start the first state is held, and past the end the last; an empty list
        // throws.
        if(t < 0) {
            state.position = states[0].def.position;
        }
        else if(end >= 0) {
            state.position = states[end - 1].def.position + (states[end].def.position - states[end - 1].def.position) * (t - start) / states[end - 1].duration;
        }
        else {
            state.position = states[states.Count - 1].def.position;
        }
        
        return state;
    }
    
    public float Length() {
        float length = 0;
        for(int k = 0; k < states.Count; ++k) {
            length += states[k].duration;
        }
        return length;
    }
    
}
