/*
 * Declares ClassСс, an empty subclass of EggEpidem that adds nothing.
 */
using UnityEngine;

public class ClassСс : EggEpidem
{
}
