// Stand-in for Unity's assets and renderer-side components: textures, shaders, materials, colliders.
// Unity is the host program and is not rebuilt; nothing is drawn, only the state the scripts set is kept.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		[SerializeField] int m_Width;
		[SerializeField] int m_Height;

		public int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Shader : Object
	{
		/// <summary>The shader the host registered under that name, or null, as in a build without it.</summary>
		public static Shader Find(string name)
		{
			Object shader;
			Host.s_assets.TryGetValue("shader:" + name, out shader);
			return shader as Shader;
		}
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class Animation : Behaviour
	{
	}

	public static class Resources
	{
		/// <summary>The editor's asset database: what the host registered at that path, else null.</summary>
		public static Object LoadAssetAtPath(string assetPath, Type type)
		{
			Object asset;
			Host.s_assets.TryGetValue(assetPath, out asset);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class GUI
	{
		/// <summary>True, once, in the OnGUI after the host clicked a point inside the rectangle.</summary>
		public static bool Button(Rect position, string text)
		{
			if (Host.s_click.HasValue && position.Contains(Host.s_click.Value))
			{
				Host.s_click = null;
				return true;
			}
			return false;
		}
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0;
		internal Type m_Type1;
		internal Type m_Type2;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
