/*
 * Contract for anything that can lose health when damaged.
 */
using UnityEngine;

public interface IDamageable

{
    void TakeDamage(float Damage);
}
