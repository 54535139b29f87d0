/*
 * Builds a counting animation that steps an integer from a start value to a target value. Each
 * step passes the value as text to a callback and can play a tick sound, with a fixed wait between
 * updates. getDelta keeps the steps small at first and makes them larger over long distances.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.UI
{
    public class NumberTransform
    {
        public static SyncScenario GenerateTransformScenario(System.Action<string> onChangeNomber, int startValue, int targetValue, float deltaTime = 0.09f, string tickSound = "None")
        {
            var result = new List<ISyncScenarioItem>();
            var dir = startValue > targetValue ? -1 : 1;
            var current = startValue;
            while (true)
            {
                // A fresh local is made on each pass, so each lambda reports the value of its own
                // step rather than the value current holds later.
                var value = current;
                result.Add(new ActionScenarioItem(()=>
                {
                    onChangeNomber(string.Format("{0}",value));
                    if ("None" != tickSound)
                    {
                        UIAudioPlayer.Instance.PlaySound(tickSound);
                    }
                }));
                result.Add(new TimeWaiterScenarioItem(deltaTime));
                current += getDelta(startValue, current, targetValue)*dir;
                // The loop stops only after current passes the target. If a step lands exactly on
                // the target, that value is emitted and the final item emits it again, so equal
                // start and target values give two updates with the same number.
                if (dir > 0 && current > targetValue || dir < 0 && current < targetValue)
                {
                    result.Add(new ActionScenarioItem(()=>
                    {
                        onChangeNomber(string.Format("{0}", targetValue));
                        if ("None" != tickSound)
                        {
                            UIAudioPlayer.Instance.PlaySound(tickSound);
                        }
                    } ));
                    break;
                }
            }
            return new SyncScenario(result);
        }

        private static int getDelta(int startValue, int currentValue, int targetValue) 
        {
            // The first five unit steps from the start always use 1. After that the step is the
            // power of two paired with the smallest border in 5, 10, 20, 40 and so on that lies
            // above the remaining distance, which keeps it under half of that distance. For
            // example, counting from 0 to 100 goes 0 to 5, then a step of 32 to 37, then 16, 16,
            // 8, 8, 4, 4, 2, 2 and unit steps to 100.
            if (Mathf.Abs(currentValue - startValue) < 5) 
            { 
                return 1;
            }

            var diff = Mathf.Abs(targetValue - currentValue);
            int result = 1;
            for (int border = 5; ; border *= 2, result *= 2 ) 
            {
                if (diff < border)
                {
                    return result;
                }
            }
        }
    }
}
