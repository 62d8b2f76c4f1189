// Stand-in for the Zenject dependency-injection library: the container, its bindings and
// attributes, with only the calls that this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
	public class InjectAttribute : Attribute
	{
		public object Id;
	}

	public class InjectOptionalAttribute : Attribute
	{
	}

	public interface IInitializable
	{
		void Initialize();
	}

	public interface ITickable
	{
		void Tick();
	}

	public interface IFactory<T>
	{
		T Create();
	}

	public class LazyInject<T>(DiContainer container, object id)
	{
		/// <summary>
		/// Zenject's LazyInject resolves once on first access and caches the result; this stub
		/// resolves again on every read of Value.
		/// </summary>
		public T Value => (T)container.Resolve(typeof(T), id, false);
	}

	public class DiContainer
	{
		readonly List<ConcreteIdBinder> _bindings = new();
		readonly List<object> _queuedForInject = new();

		public ConcreteIdBinder Bind<T>() => Bind(typeof(T));

		public ConcreteIdBinder Bind(params Type[] contracts) => Add(contracts, contracts[0]);

		public ConcreteIdBinder BindInterfacesTo<T>() => Add(typeof(T).GetInterfaces(), typeof(T));

		public ConcreteIdBinder BindInterfacesAndSelfTo<T>() => Add([.. typeof(T).GetInterfaces(), typeof(T)], typeof(T));

		ConcreteIdBinder Add(Type[] contracts, Type concrete)
		{
			var binder = new ConcreteIdBinder(this, contracts, concrete);
			_bindings.Add(binder);
			return binder;
		}

		internal void RemoveIfBound(ConcreteIdBinder binder)
		{
			if (_bindings.Any(b => b != binder && b.contracts.Intersect(binder.contracts).Any()))
			{
				_bindings.Remove(binder);
			}
		}

		public T Resolve<T>() => (T)Resolve(typeof(T), null, false);

		public T TryResolve<T>() where T : class => (T)Resolve(typeof(T), null, true);

		public IList ResolveAll(Type contract)
		{
			var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(contract));
			_bindings.Where(b => b.contracts.Contains(contract)).ToList().ForEach(b => list.Add(b.GetInstance()));
			return list;
		}

		public object Resolve(Type contract, object id, bool optional)
		{
			var binding = _bindings.FirstOrDefault(b => b.contracts.Contains(contract) && Equals(b.id, id));
			var generic = contract.IsGenericType ? contract.GetGenericTypeDefinition() : null;
			// Zenject throws a ZenjectException when nothing resolves; this stub throws
			// InvalidOperationException.
			return binding != null ? binding.GetInstance()
					: contract == typeof(DiContainer) ? this
					: generic == typeof(List<>) ? ResolveAll(contract.GetGenericArguments()[0])
					: generic == typeof(LazyInject<>) ? Activator.CreateInstance(contract, this, id)
					: optional ? null
					: throw new InvalidOperationException($"Unable to resolve '{contract}' with id '{id}'");
		}

		internal object Instantiate(Type concrete)
		{
			var constructor = concrete.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
			var instance = constructor.Invoke(constructor.GetParameters()
					.Select(p => Resolve(p.ParameterType, p.GetCustomAttribute<InjectAttribute>()?.Id, false)).ToArray());
			Inject(instance);
			return instance;
		}

		/// <summary>
		/// Only fields are filled here, whereas Zenject also injects properties and methods marked
		/// with Inject.
		/// </summary>
		public void Inject(object injectable)
		{
			for (var type = injectable.GetType(); type != null; type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var inject = field.GetCustomAttribute<InjectAttribute>();
					bool optional = field.IsDefined(typeof(InjectOptionalAttribute));
					if (inject != null || optional)
					{
						field.SetValue(injectable, Resolve(field.FieldType, inject?.Id, optional));
					}
				}
			}
		}

		public void QueueForInject(object injectable) => _queuedForInject.Add(injectable);

		/// <summary>
		/// Ends an install: queued objects get injected and NonLazy bindings are created.
		/// </summary>
		public void ResolveRoots()
		{
			_queuedForInject.ForEach(Inject);
			_queuedForInject.Clear();
			_bindings.Where(b => b.nonLazy).ToList().ForEach(b => b.GetInstance());
		}
	}

	public class ConcreteIdBinder(DiContainer container, Type[] contracts, Type concrete)
	{
		Func<DiContainer, object> _provider;
		bool _single;
		bool _created;
		object _instance;

		internal readonly Type[] contracts = contracts;
		internal object id;
		internal bool nonLazy;

		internal object GetInstance()
		{
			if (!_single || !_created)
			{
				_instance = _provider != null ? _provider(container) : container.Instantiate(concrete);
				_created = true;
			}
			return _instance;
		}

		public ConcreteIdBinder To<TConcrete>() => Set(() => concrete = typeof(TConcrete));

		public ConcreteIdBinder WithId(object id) => Set(() => this.id = id);

		public ConcreteIdBinder FromInstance(object instance) => From(_ => instance);

		public ConcreteIdBinder FromNew() => From(null);

		public ConcreteIdBinder FromScriptableObject(UnityEngine.ScriptableObject scriptableObject) => From(_ => scriptableObject);

		public ConcreteIdBinder FromResolve()
		{
			var resolved = concrete;
			return From(c => c.Resolve(resolved, null, false));
		}

		public ConcreteIdBinder FromResolveGetter<TObj, TResult>(Func<TObj, TResult> getter) => From(c => getter(c.Resolve<TObj>()));

		public ConcreteIdBinder FromComponentInNewPrefab(UnityEngine.Object prefab) => From(c =>
		{
			var instance = UnityEngine.Object.Instantiate(prefab);
			c.Inject(instance);
			return instance;
		});

		ConcreteIdBinder From(Func<DiContainer, object> provider) => Set(() => _provider = provider);

		public ConcreteIdBinder AsSingle() => Set(() => _single = true);

		public ConcreteIdBinder NonLazy() => Set(() => nonLazy = true);

		/// <summary>
		/// Drops this binding when another one already serves any of its contracts.
		/// </summary>
		public void IfNotBound() => container.RemoveIfBound(this);

		ConcreteIdBinder Set(Action set)
		{
			set();
			return this;
		}
	}
}
