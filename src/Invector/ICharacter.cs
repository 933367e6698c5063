/*
 * Contract for a character that exposes starting and current health and can enable, reset and
 * recover from a ragdoll.
 */
using UnityEngine;

namespace Invector
{
    public interface ICharacter
    {
        void ResetRagdoll();
        void EnableRagdoll();
        void RagdollGettingUp();
        float startingHealth { get; }
        float currentHealth { get; set; }
        bool ragdolled { get; set; }
    }
}
